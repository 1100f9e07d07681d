/*
 * Draws text inside a filled circle through AmazingScoreChart.DrawIcCircleText, keeping the circle
 * and text colors in fields. Every SetValue overload first picks its colors: fixed gray and white,
 * a pick from a palette, or random. Each then ends in the overload taking two Colors, which stores
 * the text and colors and requests a redraw. GetRandomColor uses the single Random each view
 * creates in Initialize.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Com.Cylera.Amazingviews;
using System;

namespace Cylera.AmazingViews.Droid
{
    public class TextCircleView : View
    {
        protected Color circleBackgroundColor;
        protected Color textColor;
        protected string text;
        protected Random rnd;

        #region CONSTRUCTORS
        public TextCircleView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        public TextCircleView(Context context) : base(context)
        {
            Initialize();
        }

        public TextCircleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public TextCircleView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public TextCircleView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }
        #endregion

        protected virtual void Initialize()
        {
            circleBackgroundColor = Color.Gray;
            textColor = Color.White;
            rnd = new Random();
        }

        public virtual void SetValue(string text)
        {
            circleBackgroundColor = Color.Gray;
            textColor = Color.White;
            SetValue(text, circleBackgroundColor, textColor);
        }

        /// <summary>
        /// A null or empty palette falls back to a fully random opaque color, and the text stays
        /// white in either case.
        /// </summary>
        public virtual void SetValue(string text, Color[] palette)
        {
            Color circleColor = GetRandomColor(palette);
            Color xtColor = Color.White;
            SetValue(text, circleColor, xtColor);
        }

        public virtual void SetValue(string text, bool randomCircleColor, bool randomTextColor)
        {
            // These random picks pass no palette, so each gives an opaque color with independent
            // random channels.
            Color circleColor = randomCircleColor ? GetRandomColor() : Color.Gray;
            Color xtColor = randomTextColor ? GetRandomColor() : Color.White;
            SetValue(text, circleColor, xtColor);
        }

        public virtual void SetValue(string text, Color circleBackgroundColor, Color textColor)
        {
            this.circleBackgroundColor = circleBackgroundColor;
            this.textColor = textColor;
            this.text = text;
            Invalidate();
        }

        /// <summary>
        /// Next(256) returns 0 through 255, so each channel covers the whole byte range while alpha
        /// stays 255. A palette pick is uniform over the palette's entries, so a color listed twice
        /// is twice as likely.
        /// </summary>
        public virtual Color GetRandomColor(Color[] palette = null)
        {
            if (palette != null && palette.Length > 0)
            {
                return palette[rnd.Next(palette.Length)];
            }
            else
                return Color.Argb(255, rnd.Next(256), rnd.Next(256), rnd.Next(256));
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Text is still null until SetValue is first called, so it is drawn as empty. Each
            // channel is scaled to 0..1 by dividing by 255f; for example, 255 becomes 1.0 and 51
            // becomes 0.2.
            AmazingScoreChart.DrawIcCircleText(canvas, Context, new RectF(0, 0, Width, Height),
                AmazingScoreChart.ResizingBehavior.AspectFit, text ?? string.Empty,
                circleBackgroundColor.R / 255f, circleBackgroundColor.G / 255f, circleBackgroundColor.B / 255f, circleBackgroundColor.A / 255f,
                textColor.R / 255f, textColor.G / 255f, textColor.B / 255f, textColor.A / 255f);
        }
    }
}

/*
 * Draws one value with AmazingScoreChart.DrawStatsIndividualCanvas, passing the view's bounds, its
 * Context, the anim progress and the angle, color and label settings held in its properties.
 * Properties other than Value can be set directly, but they take effect only at the next redraw.
 * SetValue stores the value and requests that redraw itself.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Com.Cylera.Amazingviews;
using System;

namespace Cylera.AmazingViews.Droid
{
    public class AmazingIndividualChart : BaseAmazingView
    {
        public float Value { get; protected set; }

        public float RotationAngle { get; set; }
        public float StartAngle { get; set; }
        public float EndAngle { get; set; }

        public bool ShowLabel { get; set; }

        public int BarColor { get; set; }

        #region CONSTRUCTORS
        public AmazingIndividualChart(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        public AmazingIndividualChart(Context context) : base(context)
        {
            Initialize();
        }

        public AmazingIndividualChart(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public AmazingIndividualChart(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public AmazingIndividualChart(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }
        #endregion

        protected override void Initialize()
        {
            base.Initialize();
            // This only schedules a draw, which happens after the defaults below are assigned. As
            // with the other BaseAmazingView subclasses, this method runs twice during
            // construction, and each run resets every property to these defaults.
            base.Invalidate();

            Value = 0;
            RotationAngle = -270;
            StartAngle = 0;
            EndAngle = 360;
            ShowLabel = true;
            // The Color is converted to its packed ARGB int because BarColor, which is passed to
            // the drawing call, is an int.
            BarColor = (int)Android.Graphics.Color.Green;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            AmazingScoreChart.DrawStatsIndividualCanvas(canvas, Context, new RectF(0, 0, Width, Height), AmazingScoreChart.ResizingBehavior.AspectFit,
                BarColor, anim, Value, RotationAngle, StartAngle, EndAngle, ShowLabel);
        }

        /// <summary>
        /// Unlike the other properties, Value has a protected setter, so outside code changes it
        /// only here, which also triggers the redraw.
        /// </summary>
        public void SetValue(float value)
        {
            Value = value;
            Invalidate();
        }
    }
}

/*
 * A text view draws its text turned by 90 degrees. Measuring swaps width and height, and drawing
 * rotates the canvas one way or the other depending on the vertical gravity found when the view is
 * built.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

using AndroidX.AppCompat.Widget;

namespace CyleRa.Compete.Droid.Common.Views
{
    public class VerticalTextView : AppCompatTextView
    {
        #region Constructors

        public VerticalTextView(Context context)
            : base(context)
        {
            Initialize();
        }

        public VerticalTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public VerticalTextView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        protected VerticalTextView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Initialize();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// True reads top to bottom (rotated +90). False, chosen when the gravity was Bottom, reads
        /// bottom to top (rotated −90).
        /// </summary>
        bool isTopDown;

        #endregion

        #region Private methods

        void Initialize()
        {
            var gravity = Gravity;
            // A Bottom vertical gravity is swapped for Top, keeping the horizontal part, and it
            // only sets the direction. After rotation, the inner layout's top edge lies along a
            // side of the view.
            if (Android.Views.Gravity.IsVertical(gravity) && (gravity & GravityFlags.VerticalGravityMask) == GravityFlags.Bottom)
            {
                Gravity = (gravity & GravityFlags.HorizontalGravityMask) | GravityFlags.Top;
                isTopDown = false;
            }
            else {
                isTopDown = true;
            }
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// The text is measured with the specs swapped and the result is swapped back. A view that
        /// ends up 40 wide and 200 tall lays its text out as 200 wide and 40 tall.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(heightMeasureSpec, widthMeasureSpec);
            SetMeasuredDimension(MeasuredHeight, MeasuredWidth);
        }

        /// <summary>
        /// Draws the text layout directly on the rotated canvas instead of calling the base draw.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            // Moving to the right edge and then rotating +90 makes text run downward. Moving to
            // the bottom and then rotating −90 makes it run upward.
            if (isTopDown) {
                canvas.Translate(Width, 0);
                canvas.Rotate(90);
            }
            else {
                canvas.Translate(0, Height);
                canvas.Rotate(-90);
            }

            // Applies the current text colour and drawable state by hand, since the base draw is
            // skipped.
            Paint.Color = new Color(CurrentTextColor);
            Paint.DrawableState = GetDrawableState();

            // Padding is applied in the rotated frame, so the left and top padding are measured
            // along the rotated axes.
            canvas.Translate(CompoundPaddingLeft, ExtendedPaddingTop);

            Layout.Draw(canvas);
        }

        #endregion
    }
}

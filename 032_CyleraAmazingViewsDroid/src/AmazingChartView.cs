/*
 * Draws a chart by passing the view's full bounds, the anim progress from BaseAmazingView and the
 * six percentage fields and two angles of an AmazinChartValues object to
 * AmazingScoreChart.DrawStatsCanvas. SetValues swaps the whole values object and requests a
 * redraw, so callers change the chart by handing over a new object.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Com.Cylera.Amazingviews;
using Cylera.AmazingViews.Common;
using System;

namespace Cylera.AmazingViews.Droid
{
    public class AmazingChartView : BaseAmazingView
    {
        /// <summary>
        /// Outside code can read this but can replace it only through SetValues. OnDraw reads it on
        /// every frame, so it must not be null once drawing starts.
        /// </summary>
        public AmazinChartValues Values { get; protected set; }

        #region CONSTRUCTORS
        public AmazingChartView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        public AmazingChartView(Context context) : base(context)
        {
            Initialize();
        }

        public AmazingChartView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public AmazingChartView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public AmazingChartView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }
        #endregion

        protected override void Initialize()
        {
            base.Initialize();
            // BaseAmazingView's constructors already call the virtual Initialize, so this override
            // runs twice per construction. It only assigns a fresh object, so the second run
            // changes nothing.
            Values = new AmazinChartValues(0, 0, 0, 0, 0, 0, -270, 0);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // The rectangle is rebuilt from the current Width and Height on each draw, so a change
            // of size needs no extra handling here.
            AmazingScoreChart.DrawStatsCanvas(canvas, new RectF(0, 0, Width, Height), 
                AmazingScoreChart.ResizingBehavior.AspectFit,
                anim,
                Values.PercOther, 
                Values.PercDouble,
                Values.PercBogey,
                Values.PercPar,
                Values.PercBirdie,
                Values.PercEagle,
                Values.RotationAngle,
                Values.StartAngle
                );
        }

        public void SetValues(AmazinChartValues values)
        {
            Values = values;
            Invalidate();
        }
    }
}

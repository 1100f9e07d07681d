/*
 * Specializes the scorecard grid cell for a total column: the constructors only forward to the
 * base view, and the overridden Initialize gives the cell a fixed width from a dimension resource,
 * then inflates its own layout, attaches it and passes it to SetupView.
 */
using Android.Content;
using Android.Util;

namespace CyleRa.Compete.Droid.Common.Scorecard
{
    public class ScorecardGridTotalCellView : ScorecardGridCellView
    {
        public ScorecardGridTotalCellView(Context context) : base(context)
        {
        }

        public ScorecardGridTotalCellView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ScorecardGridTotalCellView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ScorecardGridTotalCellView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ScorecardGridTotalCellView(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void Initialize()
        {
            Invalidate();
            // GetDimensionPixelOffset truncates the dimension to whole pixels, giving the integer
            // width LayoutParams needs.
            var totalCellViewWidth = Context.Resources.GetDimensionPixelOffset(Resource.Dimension.total_cell_view_width);

            LayoutParameters = new Android.Widget.FrameLayout.LayoutParams(totalCellViewWidth, Android.Widget.FrameLayout.LayoutParams.WrapContent);
            
            // Inflating with a null root leaves the view without layout params, so they are set
            // explicitly before AddView.
            ContentView = Android.Views.View.Inflate(Context, Resource.Layout.scorecard_grid_total_cell, null);
            // MatchParent makes the content fill the fixed cell width set above, while its height
            // follows its content.
            ContentView.LayoutParameters = new Android.Widget.FrameLayout.LayoutParams(Android.Widget.FrameLayout.LayoutParams.MatchParent, Android.Widget.FrameLayout.LayoutParams.WrapContent);

            AddView(ContentView);
            SetupView(ContentView);
        }
    }
}

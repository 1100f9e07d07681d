// Stands in for more of AndroidX and the image picker library for the course app's SmartPlay
// screens (043): AppCompat's image view, and the image picker's grid spacing decoration (kept with
// its settings; nothing is laid out). Only the members that the project's files call.
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/AppCompatImageView", DoNotGenerateAcw = true)]
    public partial class AppCompatImageView : ImageView
    {
        public AppCompatImageView (Context context) : base (context)
        {
        }

        public AppCompatImageView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }
}

namespace Com.Nguyenhoanglam.Imagepicker.Widget
{
    [Register ("com/nguyenhoanglam/imagepicker/widget/GridSpacingItemDecoration", DoNotGenerateAcw = true)]
    public partial class GridSpacingItemDecoration : AndroidX.RecyclerView.Widget.RecyclerView.ItemDecoration
    {
        public GridSpacingItemDecoration (int spanCount, int spacing, bool includeEdge)
        {
            SpanCount = spanCount;
            Spacing = spacing;
            IncludeEdge = includeEdge;
        }

        public int SpanCount { get; }

        public int Spacing { get; }

        public bool IncludeEdge { get; }
    }
}

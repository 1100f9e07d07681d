// Stands in for more of Mono.Android, AndroidX and the image picker library for the course app's
// rewards and SmartPlay screens (043): a fragment made from its class name with arguments, a view's
// over-scroll mode, a parent asked not to intercept touches (the host passes no touch streams, so
// nothing changes), AppCompat's image view, and the image picker's grid spacing decoration (kept
// with its settings; nothing is laid out). Only the members that the project's files call.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        /// <summary>Creates the fragment class of that name (a full .NET name here) with the arguments.</summary>
        public static Fragment Instantiate (Context context, string fname, Bundle args)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies ()
                .Select (a => a.GetType (fname, false))
                .FirstOrDefault (t => t != null);
            if (type == null)
                throw new Java.Lang.Exception ("Unable to instantiate fragment " + fname);
            var fragment = (Fragment) Activator.CreateInstance (type);
            if (args != null)
                fragment.Arguments = args;
            return fragment;
        }
    }
}

namespace Android.Views
{
    public enum OverScrollMode
    {
        Always = 0,
        IfContentScrolls = 1,
        Never = 2
    }

    public partial class View
    {
        public virtual OverScrollMode OverScrollMode { get; set; }
    }

    public partial interface IViewParent
    {
        /// <summary>The host passes no touch streams to parents, so there is nothing to hold back.</summary>
        void RequestDisallowInterceptTouchEvent (bool disallowIntercept) { }
    }
}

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

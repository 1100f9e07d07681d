// Stand-in for Google Material's AppBarLayout.Behavior and its drag callback, for the course app's
// profile screen (043): the behavior keeps its drag callback and asks it whether the bar may be
// dragged.
using System;
using Android.Runtime;
using Android.Views;

namespace Google.Android.Material.AppBar
{
    public partial class AppBarLayout
    {
        [Register ("com/google/android/material/appbar/AppBarLayout$Behavior", DoNotGenerateAcw = true)]
        public partial class Behavior : AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.Behavior
        {
            DragCallback dragCallback;

            public Behavior ()
            {
            }

            public void SetDragCallback (DragCallback callback)
            {
                dragCallback = callback;
            }

            /// <summary>Whether the bar may be dragged: the callback decides, else it may.</summary>
            public bool CanDrag (AppBarLayout appBarLayout) => dragCallback?.CanDrag (appBarLayout) ?? true;

            [Register ("com/google/android/material/appbar/AppBarLayout$Behavior$DragCallback", DoNotGenerateAcw = true)]
            public abstract partial class DragCallback : Java.Lang.Object
            {
                public abstract bool CanDrag (Java.Lang.Object appBarLayout);
            }
        }
    }
}

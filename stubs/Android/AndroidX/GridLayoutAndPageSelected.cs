// Stands in for the Android members that the course-play round screens use: the activity's
// saved-state hook, the fragment's low-memory hook, android.R.id.home, the AndroidX grid layout
// (a view group that holds its children), and the view pager's PageSelected event (heard through a
// page-change listener, as Xamarin's binding does). Only the members that the project's files call.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.App
{
    public partial class Activity
    {
        protected virtual void OnSaveInstanceState (Bundle outState)
        {
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        public virtual void OnLowMemory ()
        {
        }
    }
}

namespace Android
{
    public sealed partial class Resource
    {
        public static partial class Id
        {
            public const int Home = 0x0102002c;
        }
    }
}

namespace AndroidX.GridLayout.Widget
{
    [Register ("androidx/gridlayout/widget/GridLayout", DoNotGenerateAcw = true)]
    public partial class GridLayout : ViewGroup
    {
        public GridLayout (Context context) : base (context)
        {
        }

        public GridLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        public virtual void SetCurrentItem (int item, bool smoothScroll)
        {
            CurrentItem = item;
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected {
            add { AddOnPageChangeListener (new PageSelectedListener (this, value)); }
            remove {
                foreach (var listener in listeners.ToArray ())
                    if (listener is PageSelectedListener selected && selected.Handler == value)
                        RemoveOnPageChangeListener (listener);
            }
        }

        public partial class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs (int position)
            {
                Position = position;
            }

            public int Position { get; private set; }
        }

        sealed class PageSelectedListener : Java.Lang.Object, IOnPageChangeListener
        {
            readonly object sender;

            public PageSelectedListener (object sender, EventHandler<PageSelectedEventArgs> handler)
            {
                this.sender = sender;
                Handler = handler;
            }

            public EventHandler<PageSelectedEventArgs> Handler { get; }

            public void OnPageScrollStateChanged (int state) { }

            public void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels) { }

            public void OnPageSelected (int position) => Handler (sender, new PageSelectedEventArgs (position));
        }
    }
}

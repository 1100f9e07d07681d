// Stand-in for the views that the activity feed screens use: View.Post and clickable state,
// Button, ViewSwitcher, LinearLayout.LayoutParams, TextView links, RecyclerView adapter
// notifications and holder positions, SwipeRefreshLayout's refresh event, the support library v7
// PopupMenu, and the support library names of RecyclerView, LinearLayoutManager,
// DividerItemDecoration, SwipeRefreshLayout and ContextCompat (the AndroidX classes under their old
// names). Views keep their state; nothing is drawn. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    public partial class View
    {
        /// <summary>
        /// Posts the action to the main looper. A device keeps what is posted to a view that is not
        /// attached until the view is attached again: for a destroyed fragment's views, never.
        /// </summary>
        public virtual bool Post (Action action)
        {
            return Detached || new Android.OS.Handler (Android.OS.Looper.MainLooper).Post (action);
        }

        /// <summary>Set on the view of a fragment whose view was destroyed.</summary>
        internal bool destroyed;

        /// <summary>Whether the view is in a destroyed fragment's view.</summary>
        internal bool Detached => Root.destroyed;

        /// <summary>The outermost view holding this one.</summary>
        internal View Root {
            get {
                var view = this;
                while (view.Parent is View parent)
                    view = parent;
                return view;
            }
        }

        public virtual bool Clickable { get; set; }

        public Android.Graphics.Color BackgroundColor { get; private set; }

        public virtual void SetBackgroundColor (Android.Graphics.Color color)
        {
            BackgroundColor = color;
        }
    }
}

namespace Android.Widget
{
    [Register ("android/widget/Button", DoNotGenerateAcw = true)]
    public partial class Button : TextView
    {
        public Button (Context context) : base (context)
        {
        }

        public Button (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected Button (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    /// <summary>Shows one of its children: DisplayedChild is the index of the one shown.</summary>
    [Register ("android/widget/ViewSwitcher", DoNotGenerateAcw = true)]
    public partial class ViewSwitcher : FrameLayout
    {
        public ViewSwitcher (Context context) : base (context)
        {
        }

        public ViewSwitcher (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected ViewSwitcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        int displayedChild;

        public virtual int DisplayedChild {
            get { return displayedChild; }
            set {
                displayedChild = value >= ChildCount ? 0 : value < 0 ? Math.Max (ChildCount - 1, 0) : value;
                for (int i = 0; i < ChildCount; i++)
                    GetChildAt (i).Visibility = i == displayedChild ? ViewStates.Visible : ViewStates.Gone;
            }
        }
    }

    public partial class LinearLayout
    {
        [Register ("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams (int width, int height) : base (width, height)
            {
            }

            protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }
    }

    public partial class TextView
    {
        public Android.Graphics.Color LinkTextColor { get; private set; }

        public virtual void SetLinkTextColor (Android.Graphics.Color color)
        {
            LinkTextColor = color;
        }

        public virtual bool LinksClickable { get; set; } = true;
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract partial class Adapter
        {
            /// <summary>How many times the adapter has said that its data changed.</summary>
            public int DataSetChangedCount { get; private set; }

            public void NotifyDataSetChanged ()
            {
                DataSetChangedCount++;
            }

            public virtual int GetItemViewType (int position)
            {
                return 0;
            }
        }

        public abstract partial class ViewHolder
        {
            /// <summary>The position the holder was last bound at (set by the list when it binds).</summary>
            public int AdapterPosition { get; set; } = NoPosition;

            /// <summary>The view type the holder was made for (set by the list when it makes it).</summary>
            public int ItemViewType { get; internal set; }
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class DividerItemDecoration
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public partial class SwipeRefreshLayout
    {
        /// <summary>Raised when the user pulls to refresh.</summary>
        public event EventHandler Refresh;

        /// <summary>The user's pull: the layout shows it is refreshing and raises Refresh.</summary>
        public void PullToRefresh ()
        {
            Refreshing = true;
            Refresh?.Invoke (this, EventArgs.Empty);
        }
    }
}

namespace Android.Support.V7.Widget
{
    [Register ("android/support/v7/widget/RecyclerView", DoNotGenerateAcw = true)]
    public partial class RecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public RecyclerView (Context context) : base (context)
        {
        }

        public RecyclerView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected RecyclerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/support/v7/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
    public partial class LinearLayoutManager : AndroidX.RecyclerView.Widget.LinearLayoutManager
    {
        public LinearLayoutManager (Context context) : base (context)
        {
        }

        protected LinearLayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/support/v7/widget/DividerItemDecoration", DoNotGenerateAcw = true)]
    public partial class DividerItemDecoration : AndroidX.RecyclerView.Widget.DividerItemDecoration
    {
        public DividerItemDecoration (Context context, int orientation) : base (context, orientation)
        {
        }
    }

    /// <summary>
    /// A menu shown over its anchor: it keeps the menu resource it was given and whether it shows;
    /// the host picks an item with PerformItemClick.
    /// </summary>
    [Register ("android/support/v7/widget/PopupMenu", DoNotGenerateAcw = true)]
    public partial class PopupMenu : Java.Lang.Object
    {
        public PopupMenu (Context context, View anchor)
        {
            Anchor = anchor;
        }

        public View Anchor { get; private set; }

        public int MenuResource { get; private set; }

        public bool IsShowing { get; private set; }

        public virtual void Inflate (int menuRes)
        {
            MenuResource = menuRes;
        }

        public virtual void Show ()
        {
            IsShowing = true;
        }

        public virtual void Dismiss ()
        {
            IsShowing = false;
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>The user picks an item: the listener runs, then the menu closes.</summary>
        public void PerformItemClick ()
        {
            MenuItemClick?.Invoke (this, new MenuItemClickEventArgs (true));
            Dismiss ();
        }

        public partial class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs (bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    [Register ("android/support/v4/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
    public partial class SwipeRefreshLayout : AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout
    {
        public SwipeRefreshLayout (Context context) : base (context)
        {
        }

        public SwipeRefreshLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected SwipeRefreshLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Support.V4.Content
{
    public partial class ContextCompat
    {
        public static int GetColor (Context context, int id)
        {
            return AndroidX.Core.Content.ContextCompat.GetColor (context, id);
        }
    }
}

// Stand-in for AndroidX widget libraries (RecyclerView, CoordinatorLayout, SwipeRefreshLayout)
// and Google Material's TextInputLayout. Views keep their state (adapter, layout manager,
// listeners, refreshing, hint, error); a list binds its rows through its adapter when the screen
// is read; nothing is drawn, measured or scrolled. Only the members
// that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    [Register ("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
    public partial class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener> ();
        readonly List<ItemDecoration> itemDecorations = new List<ItemDecoration> ();
        Adapter adapter;
        LayoutManager layoutManager;

        public RecyclerView (Context context) : base (context)
        {
        }

        public RecyclerView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public RecyclerView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
        {
        }

        protected RecyclerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual void SetAdapter (Adapter adapter) { this.adapter = adapter; }

        Adapter boundAdapter;
        int boundChanges = -1, boundCount = -1;
        readonly List<ViewHolder> holders = new List<ViewHolder> ();

        /// <summary>
        /// The rows on screen: each item of the adapter made and bound through its holder, again
        /// whenever the adapter, its count or its data-changed count has changed. A data change
        /// rebinds the holder already made for a position when its view type is the same.
        /// </summary>
        internal override IEnumerable<View> ShownChildren ()
        {
            if (adapter != boundAdapter || (adapter != null && (adapter.DataSetChangedCount != boundChanges || adapter.ItemCount != boundCount))) {
                RemoveAllViews ();
                if (adapter != boundAdapter)
                    holders.Clear ();
                boundAdapter = adapter;
                if (adapter != null) {
                    boundChanges = adapter.DataSetChangedCount;
                    boundCount = adapter.ItemCount;
                    for (int position = 0; position < boundCount; position++) {
                        var viewType = adapter.GetItemViewType (position);
                        if (position == holders.Count || holders [position].ItemViewType != viewType) {
                            var made = adapter.OnCreateViewHolder (this, viewType);
                            made.ItemViewType = viewType;
                            if (position == holders.Count)
                                holders.Add (made);
                            else
                                holders [position] = made;
                        }
                        var holder = holders [position];
                        holder.AdapterPosition = position;
                        adapter.OnBindViewHolder (holder, position);
                        holder.ItemView.SetTag (ViewHolderTagKey, holder);
                        if (holder.ItemView.Parent == null)
                            AddView (holder.ItemView);
                    }
                    holders.RemoveRange (boundCount, holders.Count - boundCount);
                }
            }
            return base.ShownChildren ();
        }
        public virtual Adapter GetAdapter () { return adapter; }

        /// <summary>
        /// As on a device, a lookup sees only the rows already made: they are made in the layout
        /// pass (here the host reading the screen), after the fragment holding the list has resumed.
        /// </summary>
        public override View FindViewById (int id)
        {
            if (Id == id)
                return this;
            for (int i = 0; i < ChildCount; i++) {
                var found = GetChildAt (i).FindViewById (id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public virtual void SetLayoutManager (LayoutManager layout)
        {
            layoutManager = layout;
            if (layout != null)
                layout.RecyclerView = this;
        }

        public virtual LayoutManager GetLayoutManager () { return layoutManager; }

        public virtual void AddOnScrollListener (OnScrollListener listener) { scrollListeners.Add (listener); }
        public virtual void RemoveOnScrollListener (OnScrollListener listener) { scrollListeners.Remove (listener); }

        public virtual void AddItemDecoration (ItemDecoration decor) { itemDecorations.Add (decor); }

        [Register ("androidx/recyclerview/widget/RecyclerView$OnScrollListener", DoNotGenerateAcw = true)]
        public abstract partial class OnScrollListener : Java.Lang.Object
        {
            protected OnScrollListener ()
            {
            }

            protected OnScrollListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public virtual void OnScrolled (RecyclerView recyclerView, int dx, int dy)
            {
            }

            public virtual void OnScrollStateChanged (RecyclerView recyclerView, int newState)
            {
            }
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
        public abstract partial class Adapter : Java.Lang.Object
        {
            protected Adapter ()
            {
            }

            protected Adapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder (ViewHolder holder, int position);
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
        public abstract partial class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder (View itemView)
            {
                ItemView = itemView;
            }

            protected ViewHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public View ItemView { get; set; }
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
        public abstract partial class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager ()
            {
            }

            protected LayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            internal RecyclerView RecyclerView { get; set; }
        }

        [Register ("androidx/recyclerview/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
        public abstract partial class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration ()
            {
            }

            protected ItemDecoration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }
    }

    [Register ("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
    public partial class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager (Context context) : this (context, Vertical, false)
        {
        }

        public LinearLayoutManager (Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        protected LinearLayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual int Orientation { get; set; }

        public virtual bool ReverseLayout { get; set; }

        /// <summary>
        /// Nothing is scrolled here, so the first item shows while the list has any.
        /// </summary>
        public virtual int FindFirstVisibleItemPosition ()
        {
            var adapter = RecyclerView?.GetAdapter ();
            return adapter != null && adapter.ItemCount > 0 ? 0 : RecyclerView.NoPosition;
        }
    }

    [Register ("androidx/recyclerview/widget/DividerItemDecoration", DoNotGenerateAcw = true)]
    public partial class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public DividerItemDecoration (Context context, int orientation)
        {
            Orientation = orientation;
        }

        public int Orientation { get; private set; }
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    [Register ("androidx/coordinatorlayout/widget/CoordinatorLayout", DoNotGenerateAcw = true)]
    public partial class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout (Context context) : base (context)
        {
        }

        public CoordinatorLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected CoordinatorLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register ("androidx/coordinatorlayout/widget/CoordinatorLayout$Behavior", DoNotGenerateAcw = true)]
        public abstract partial class Behavior : Java.Lang.Object
        {
            protected Behavior ()
            {
            }

            protected Behavior (Context context, IAttributeSet attrs)
            {
            }

            protected Behavior (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public virtual bool OnStartNestedScroll (CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View directTargetChild, View target, int axes, int type)
            {
                return false;
            }

            public virtual void OnNestedScroll (CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type)
            {
            }
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    [Register ("androidx/swiperefreshlayout/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
    public partial class SwipeRefreshLayout : ViewGroup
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

        public virtual bool Refreshing { get; set; }

        public int[] ColorSchemeResources { get; private set; } = new int[0];

        public virtual void SetColorSchemeResources (params int[] colorResIds)
        {
            ColorSchemeResources = colorResIds;
        }
    }
}

namespace Google.Android.Material.TextField
{
    [Register ("com/google/android/material/textfield/TextInputLayout", DoNotGenerateAcw = true)]
    public partial class TextInputLayout : global::Android.Widget.LinearLayout
    {
        public TextInputLayout (Context context) : base (context)
        {
        }

        public TextInputLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected TextInputLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual string Hint { get; set; }

        public virtual string Error { get; set; }
    }
}

// Stand-in for the views that the quick links screens use: RelativeLayout, the constraint layout
// (AndroidX and its support-library name Android.Support.Constraints), Rect, RecyclerView's
// State, recycled holders, item offsets and child holders, and the grid layout manager with its
// span lookup (AndroidX and the support library v7 name). Views keep their state; nothing is
// drawn or measured. Only the members that the project's files call.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register ("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout (Context context) : base (context)
        {
        }

        public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected RelativeLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    [Register ("androidx/constraintlayout/widget/ConstraintLayout", DoNotGenerateAcw = true)]
    public partial class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout (Context context) : base (context)
        {
        }

        public ConstraintLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected ConstraintLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Support.Constraints
{
    [Register ("android/support/constraint/ConstraintLayout", DoNotGenerateAcw = true)]
    public partial class ConstraintLayout : AndroidX.ConstraintLayout.Widget.ConstraintLayout
    {
        public ConstraintLayout (Context context) : base (context)
        {
        }

        public ConstraintLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected ConstraintLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Graphics
{
    [Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
    public sealed partial class Rect : Java.Lang.Object
    {
        public Rect ()
        {
        }

        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        /// <summary>The holder whose item view is the child; null for a view that is no row.</summary>
        public virtual ViewHolder GetChildViewHolder (View child)
        {
            return child?.GetTag (ViewHolderTagKey) as ViewHolder;
        }

        public virtual void RemoveItemDecoration (ItemDecoration decor)
        {
            itemDecorations.Remove (decor);
        }

        /// <summary>The key under which a row's item view keeps its holder.</summary>
        internal const int ViewHolderTagKey = unchecked ((int) 0x7f0f0001);

        public abstract partial class Adapter
        {
            public virtual void OnViewRecycled (Java.Lang.Object holder)
            {
            }
        }

        public abstract partial class ItemDecoration
        {
            public virtual void GetItemOffsets (Android.Graphics.Rect outRect, View view, RecyclerView parent, State state)
            {
                outRect.Left = outRect.Top = outRect.Right = outRect.Bottom = 0;
            }
        }

        /// <summary>The list's state during a layout: how many items the adapter holds.</summary>
        [Register ("androidx/recyclerview/widget/RecyclerView$State", DoNotGenerateAcw = true)]
        public partial class State : Java.Lang.Object
        {
            public State (int itemCount)
            {
                ItemCount = itemCount;
            }

            public int ItemCount { get; private set; }
        }
    }

    [Register ("androidx/recyclerview/widget/GridLayoutManager", DoNotGenerateAcw = true)]
    public partial class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager (Context context, int spanCount) : base (context)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager (Context context, int spanCount, int orientation, bool reverseLayout) : base (context, orientation, reverseLayout)
        {
            SpanCount = spanCount;
        }

        protected GridLayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual int SpanCount { get; set; }

        public virtual SpanSizeLookup GetSpanSizeLookup () { return spanSizeLookup; }

        public virtual void SetSpanSizeLookup (SpanSizeLookup spanSizeLookup) { this.spanSizeLookup = spanSizeLookup; }

        SpanSizeLookup spanSizeLookup;

        /// <summary>How many of the grid's spans the item at a position takes.</summary>
        [Register ("androidx/recyclerview/widget/GridLayoutManager$SpanSizeLookup", DoNotGenerateAcw = true)]
        public abstract partial class SpanSizeLookup : Java.Lang.Object
        {
            protected SpanSizeLookup ()
            {
            }

            protected SpanSizeLookup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public abstract int GetSpanSize (int position);
        }
    }
}

namespace Android.Support.V7.Widget
{
    public partial class RecyclerView
    {
        /// <summary>
        /// The support library's decoration: its offsets are asked with the support list; asked by
        /// an AndroidX list that is one, it answers the same.
        /// </summary>
        [Register ("android/support/v7/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
        public new abstract partial class ItemDecoration : AndroidX.RecyclerView.Widget.RecyclerView.ItemDecoration
        {
            protected ItemDecoration ()
            {
            }

            public override void GetItemOffsets (Android.Graphics.Rect outRect, View view, AndroidX.RecyclerView.Widget.RecyclerView parent, State state)
            {
                if (parent is RecyclerView support)
                    GetItemOffsets (outRect, view, support, state);
                else
                    base.GetItemOffsets (outRect, view, parent, state);
            }

            public virtual void GetItemOffsets (Android.Graphics.Rect outRect, View view, RecyclerView parent, State state)
            {
                base.GetItemOffsets (outRect, view, parent, state);
            }
        }
    }

    [Register ("android/support/v7/widget/GridLayoutManager", DoNotGenerateAcw = true)]
    public partial class GridLayoutManager : AndroidX.RecyclerView.Widget.GridLayoutManager
    {
        public GridLayoutManager (Context context, int spanCount) : base (context, spanCount)
        {
        }

        public GridLayoutManager (Context context, int spanCount, int orientation, bool reverseLayout) : base (context, spanCount, orientation, reverseLayout)
        {
        }

        protected GridLayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

/*
 * A RecyclerView item decoration puts a fixed gap before each item after the first, along the
 * LinearLayoutManager's orientation. It can optionally add a gap before the first item and after
 * the last one as well.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Common.Views
{
    public class XSpacingItemDecoration : RecyclerView.ItemDecoration
    {
        /// <summary>
        /// Already converted to pixels. The constructor treats its argument as dip and converts it.
        /// </summary>
        private readonly int spacingPx;
        private readonly bool addStartSpacing;
        private readonly bool addEndSpacing;

        public XSpacingItemDecoration(int spacingPx) :this(spacingPx, false, false)
        {
        }

        public XSpacingItemDecoration(int spacingPx, bool addStartSpacing, bool addEndSpacing)
        {
            this.spacingPx = GraphicsUtil.DipToPx(spacingPx);
            this.addStartSpacing = addStartSpacing;
            this.addEndSpacing = addEndSpacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // The base call resets outRect first, so only the offsets set below apply.
            base.GetItemOffsets(outRect, view, parent, state);

            // A gap of zero or less adds no spacing at all.
            if (spacingPx <= 0)
            {
                return;
            }

            // Every item from position 1 onward gets the leading gap. Position 0 gets it only when
            // addStartSpacing is set. For example, with both flags off, a three-item horizontal
            // list gets left gaps on items 1 and 2 only.
            if ((addStartSpacing && parent.GetChildLayoutPosition(view) < 1) || parent.GetChildLayoutPosition(view) >= 1)
            {
                if (GetOrientation(parent) == RecyclerView.Vertical)
                {
                    outRect.Top = spacingPx;
                }
                else {
                    outRect.Left = spacingPx;
                }
            }

			// This uses the adapter position and the adapter's total count, so only the true last
			// item gets the trailing gap.
			if (addEndSpacing && parent.GetChildAdapterPosition(view) == GetTotalItemCount(parent) - 1)
			{
                if (GetOrientation(parent) == RecyclerView.Vertical)
                {
                    outRect.Bottom = spacingPx;
                } else 
                {
                    outRect.Right = spacingPx;
                }
			}
        }

        /// <summary>
        /// Requires an adapter to be set on the parent.
        /// </summary>
        private int GetTotalItemCount(RecyclerView parent)
        {
            return parent.GetAdapter().ItemCount;
        }

        /// <summary>
        /// Only LinearLayoutManager and its subclasses are accepted. Any other layout manager
        /// throws on the first offset request.
        /// </summary>
        private int GetOrientation(RecyclerView parent)
        {
            if (parent.GetLayoutManager() is LinearLayoutManager) {
                return ((LinearLayoutManager)parent.GetLayoutManager()).Orientation;
            }
            else {
                throw new Java.Lang.IllegalStateException(
                    "SpacingItemDecoration can only be used with a LinearLayoutManager.");
            }
        }
    }
}

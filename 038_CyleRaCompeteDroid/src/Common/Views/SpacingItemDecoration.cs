/*
 * Adds pixel gaps around RecyclerView items laid out by a LinearLayoutManager. Every item after
 * the first gets the between-item spacing on its leading edge. The first item gets the start
 * spacing only when that is enabled, and the last item gets the end spacing when enabled. Vertical
 * lists use top and bottom offsets, horizontal ones left and right.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Java.Lang;

namespace CyleRa.Compete.Droid.Common.Views
{
    public class SpacingItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int spacingPx;
        private readonly int startSpacingPx;
        private readonly int endSpacingPx;
        private readonly bool addStartSpacing;
        private readonly bool addEndSpacing;

        /// <summary>
        /// Between-item spacing only, with no start or end gap.
        /// </summary>
        public SpacingItemDecoration(int spacingPx) : this(spacingPx, false, false)
        {
        }

        public SpacingItemDecoration(int spacingPx, bool addStartSpacing, bool addEndSpacing)
        {
            endSpacingPx = startSpacingPx = this.spacingPx = spacingPx;
            this.addStartSpacing = addStartSpacing;
            this.addEndSpacing = addEndSpacing;
        }

        /// <summary>
        /// Enables both edge gaps, each with its own size.
        /// </summary>
        public SpacingItemDecoration(int spacingPx, int startSpacingPx, int endSpacingPx)
        {
            this.spacingPx = spacingPx;
            this.startSpacingPx = startSpacingPx;
            this.endSpacingPx = endSpacingPx;
            addEndSpacing = addStartSpacing = true;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);

            // A non-positive spacing disables everything, including the edge gaps, so (0, 16, 16)
            // adds no offsets.
            if (spacingPx <= 0)
            {
                return;
            }

            // && binds tighter than ||, so this reads as (start enabled and first item) or any
            // later item. The first item uses the start size and the rest use the between size.
            if (addStartSpacing && parent.GetChildLayoutPosition(view) < 1 || parent.GetChildLayoutPosition(view) >= 1)
            {
                int spacing = parent.GetChildLayoutPosition(view) < 1 ? startSpacingPx : spacingPx;

                if (GetOrientation(parent) == LinearLayoutManager.Vertical)
                {
                    outRect.Top = spacing;
                }
                else
                {
                    outRect.Left = spacing;
                }
            }

            if (addEndSpacing && parent.GetChildAdapterPosition(view) == GetTotalItemCount(parent) - 1)
            {
                if (GetOrientation(parent) == LinearLayoutManager.Vertical)
                {
                    outRect.Bottom = endSpacingPx;
                }
                else
                {
                    outRect.Right = endSpacingPx;
                }
            }
        }

        private int GetTotalItemCount(RecyclerView parent)
        {
            return parent.GetAdapter().ItemCount;
        }

        private int GetOrientation(RecyclerView parent)
        {
            if (parent.GetLayoutManager() is LinearLayoutManager)
            {
                return ((LinearLayoutManager)parent.GetLayoutManager()).Orientation;
            }

            // GridLayoutManager extends LinearLayoutManager and passes this check; other managers
            // throw.
            throw new IllegalStateException("SpacingItemDecoration can only be used with a LinearLayoutManager.");
        }
    }
}

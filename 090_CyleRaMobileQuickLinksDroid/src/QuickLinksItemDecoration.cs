/*
 * Sets spacing around each grid cell from the adapter's sections. Headers get the section padding
 * on both sides and nothing below. Tiles split the inter-item spacing with their neighbors and get
 * the section padding at the start and end of each visual row. Visual rows per section are
 * computed once in the constructor from adapter.sections, so a decoration fits only the adapter it
 * was built with, and the fragment replaces it on every data update.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Mobile.QuickLinks.Util;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public class QuickLinksItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly QuickLinksAdapter adapter;
        private readonly int sectionPadding;
        private readonly int interItemSpacing;
        private readonly IList<IList<int>> rowsPerSection;

        public QuickLinksItemDecoration(QuickLinksAdapter adapter, int sectionPadding, int interItemSpacing)
        {
            this.adapter = adapter ?? throw new ArgumentNullException(nameof(adapter));
            this.sectionPadding = sectionPadding;
            this.interItemSpacing = interItemSpacing;
            this.rowsPerSection = adapter.sections.GetVirtualRowsPerSection();
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            int adapterPosition = parent.GetChildViewHolder(view).AdapterPosition;
            int itemCount = state.ItemCount;
            RecyclerView.LayoutManager layoutManager = parent.GetLayoutManager();
            GridLayoutManager gridLayoutManager = (GridLayoutManager)layoutManager;

            (int section, int row) = this.adapter.GetItemIndexPath(adapterPosition);
            
            if (row != -1)
            {
                int spanCount = gridLayoutManager.SpanCount;
                
                QuickLinkItem item = this.adapter.sections[section]?.Items[row];
                int span = item.WidthSpan.GetItemSpan();

                // Each side takes half the spacing so two neighbors add up to it. With 8 dp at
                // density 2.625 that is 21 px, which gives 10 per side and 20 px between tiles
                // after integer division.
                outRect.Left = this.interItemSpacing / 2;
                outRect.Right = this.interItemSpacing / 2;
                outRect.Bottom = this.interItemSpacing;

                IList<int> virtualRowsInSection = this.rowsPerSection[section];
                (int virtualRowForItem, int virtualPositionInRow, int virtualItemsInRow) rowInfo = this.rowsPerSection.GetItemVirtualRowInfo(section, row);
                
                bool isFirstInRow = rowInfo.virtualPositionInRow == 0;
                bool isLastInRow = rowInfo.virtualPositionInRow == rowInfo.virtualItemsInRow - 1;
                bool isLastRow = rowInfo.virtualRowForItem == virtualRowsInSection.Count - 1;

                if (isFirstInRow)
                {
                    outRect.Left = this.sectionPadding;
                }
                if (isLastInRow)
                {
                    outRect.Right = this.sectionPadding;
                }
                if (isLastRow)
                {
                    // The last visual row of a section has no bottom spacing, so the next header
                    // sits directly beneath it.
                    outRect.Bottom = 0;
                }
            }
            else
            {
                outRect.Left = this.sectionPadding;
                outRect.Right = this.sectionPadding;
                outRect.Bottom = 0;
            }
        }
    }
}

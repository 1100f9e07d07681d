/*
 * Tells the 12-column grid how many columns each position takes. Regular quick link tiles take the
 * span from their item's WidthSpan, and headers, sponsor tiles and any other type take all 12
 * columns.
 */
using System;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Widget;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Mobile.QuickLinks.Util;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public class QuickLinksSpanLookup : GridLayoutManager.SpanSizeLookup
    {
        private readonly QuickLinksAdapter adapter;

        public QuickLinksSpanLookup(QuickLinksAdapter adapter)
        {
            this.adapter = adapter ?? throw new ArgumentNullException(nameof(adapter));
        }

        public override int GetSpanSize(int position)
        {
            // The view type check comes first because headers map to row -1 and cannot index the
            // item list.
            if (this.adapter.GetItemViewType(position) == QuickLinksAdapter.QuickLinkItemViewType)
            {
                (int section, int row) = this.adapter.GetItemIndexPath(position);
                
                QuickLinkItem item = this.adapter.sections[section].Items[row];
                int span = item.WidthSpan.GetItemSpan();
                
                return span;
            }

            return 12;
        }
    }
}

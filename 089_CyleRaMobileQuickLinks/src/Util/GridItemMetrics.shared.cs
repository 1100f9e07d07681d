/*
 * Layout math for a 12-unit grid. It maps GridItemWidth values to spans and to pixel widths, packs
 * each section's items into virtual rows, and finds where an item sits within its row.
 * GetVirtualRowsPerSection produces per-section lists of item counts per row.
 * GetItemVirtualRowInfo reads those lists back, so both calls must work from the same section list
 * and item order.
 */
using System;
using System.Collections.Generic;
using CyleRa.Mobile.QuickLinks.Models;

namespace CyleRa.Mobile.QuickLinks.Util
{
    public static class GridItemMetrics
    {
        public const int MaximumSpanSize = 12;

        public static int GetItemSpan(this GridItemWidth widthSpan)
        {
            switch (widthSpan)
            {
                case GridItemWidth.Fourth:
                    return 3;

                case GridItemWidth.Third:
                    return 4;

                case GridItemWidth.Half:
                    return 6;

                case GridItemWidth.TwoThirds:
                    return 8;

                case GridItemWidth.ThreeFourths:
                    return 9;

                case GridItemWidth.Full:
                // Full and any unrecognised value take the whole 12-unit row.
                default:
                    return MaximumSpanSize;
            }
        }

        /// <summary>
        /// Half is (row - spacing) / 2, so two halves plus one gap fill the row. Fourth is half of
        /// a half, and Third is half of a two-thirds width, each subtracting another gap. Example
        /// with row 100 and spacing 10: Half = 45, Fourth = (45 - 10) / 2 = 17.5, TwoThirds = 60,
        /// Third = (60 - 10) / 2 = 25, and ThreeFourths = 90 * 0.75 + 5 = 72.5, which plus a gap
        /// and a Fourth gives 100.
        /// </summary>
        public static float GetItemWidth(GridItemWidth width, float rowWidth, float interItemSpacing)
        {
            float rowMinusSpacing = rowWidth - interItemSpacing;
            float itemWidth = 0;

            switch (width)
            {
                case GridItemWidth.Fourth:
                    var quarterWidth = GetItemWidth(GridItemWidth.Half, rowWidth, interItemSpacing);
                    itemWidth = GetItemWidth(GridItemWidth.Half, quarterWidth, interItemSpacing);
                    break;

                case GridItemWidth.Third:
                    var thirdWidth = GetItemWidth(GridItemWidth.TwoThirds, rowWidth, interItemSpacing);
                    itemWidth = GetItemWidth(GridItemWidth.Half, thirdWidth, interItemSpacing);
                    break;

                case GridItemWidth.Half:
                    return rowMinusSpacing * 0.5f;

                case GridItemWidth.TwoThirds:
                    return rowMinusSpacing * 0.6666666674f;

                case GridItemWidth.ThreeFourths:
                    return rowMinusSpacing * 0.75f + interItemSpacing * 0.5f;

                case GridItemWidth.Full:
                default:
                    return rowWidth;
            }
            return itemWidth;
        }

        /// <summary>
        /// Greedy packing. Items fill a row in order until the next one would push the span past
        /// 12, and then a new row starts. Spans 6, 6, 4, 12 give rows [2, 1, 1]. An empty section
        /// still yields [0], because the last row count is always added.
        /// </summary>
        public static IList<IList<int>> GetVirtualRowsPerSection(this IList<QuickLinkSection> sections)
        {
            var rowsPerSection = new List<IList<int>>();

            foreach (var section in sections)
            {
                var rowsInSection = new List<int>();

                int virtualRowSpan = 0;
                int currentRowCount = 0;

                foreach (var item in section.Items)
                {
                    int itemWidthSpan = GetItemSpan(item.WidthSpan);

                    // An item that brings the row to exactly 12 stays in it; only a total above 12
                    // starts a new row.
                    var virtualRowOverflow = virtualRowSpan + itemWidthSpan > MaximumSpanSize;

                    if (virtualRowOverflow)
                    {
                        rowsInSection.Add(currentRowCount);
                        currentRowCount = 0;
                        virtualRowSpan = 0;
                    }

                    currentRowCount++;
                    virtualRowSpan += itemWidthSpan;
                }

                rowsInSection.Add(currentRowCount);

                rowsPerSection.Add(rowsInSection);
            }

            return rowsPerSection;
        }

        /// <summary>
        /// Walks cumulative row counts to find the row holding the item, the item's position within
        /// that row, and the row's item count. With rows [2, 1, 1], item 2 passes row 0 (cumulative
        /// 2), then falls in row 1 (cumulative 3) at offset 0, giving (1, 0, 1).
        /// </summary>
        public static (int virtualRowIndex, int virtualRowItemIndex, int virtualRowLength) GetItemVirtualRowInfo(this IList<IList<int>> rowsPerSection, int section, int item)
        {
            var rowCounts = rowsPerSection[section];

            var virtualRowIndex = 0;
            var virtualRowItemIndex = 0;

            foreach (var rowCount in rowCounts)
            {
                var virtualRowItemOffset = item - virtualRowItemIndex;
                virtualRowItemIndex += rowCount;

                if (item < virtualRowItemIndex)
                {
                    return (virtualRowIndex, virtualRowItemOffset, rowCount);
                }

                virtualRowIndex++;
            }

            // An item index past the last row returns (-1, -1, 0).
            return (-1, -1, 0);
        }
    }
}

/*
 * Binds a list of course search results to a RecyclerView, with one row per CourseItem showing its
 * name, address and distance, and hands the item's Click to the row holder.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    public class CourseSearchAdapter : RecyclerView.Adapter
    {
        public string HeaderText { get; set; }
        public IList<CourseItem> SearchItems { get; set; }

        /// <summary>
        /// A null SearchItems list shows no rows.
        /// </summary>
        public override int ItemCount => SearchItems?.Count ?? 0;

        /// <summary>
        /// Every row uses the same layout, and that layout id doubles as the view type that
        /// OnCreateViewHolder inflates.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Resource.Layout.item_course_search;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            switch (viewType)
            {
                case var layout when layout == Resource.Layout.item_course_search:
                    return new CourseSearchItemViewHolder(view);
            }

            return null;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // TryPrepareForReuse runs before any field is written, and TryRefreshLayout runs after
            // all of them.
            holder.TryPrepareForReuse();

            var item = SearchItems[position];
            var courseHolder = holder as CourseSearchItemViewHolder;

            if (courseHolder != null)
            {
                courseHolder.NameLabel.Text = item.Name;
                courseHolder.AddressLabel.Text = item.AddressText;
                courseHolder.DistanceLabel.Text = item.DistanceText;
                courseHolder.Click = item.Click;
            }

            holder.TryRefreshLayout();
        }
    }
}

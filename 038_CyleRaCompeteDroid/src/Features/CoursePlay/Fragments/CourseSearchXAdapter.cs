/*
 * Adapter for course search results that creates one row type and fills it from a CourseItem. An
 * item with no Data gets the virtual-course message and no distance. When linked handicaps are
 * enabled, an item whose providers include the selected handicap provider shows a key icon.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA;
using CyleRa.Compete.CoursePlay.ViewModels;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class CourseSearchXAdapter : RecyclerView.Adapter
    {
        public string HeaderText { get; set; }
        public IList<CourseItem> SearchItems { get; set; }
        public GPAProvider HandicapProvider { get; set; }
        public bool LinkedHandicapEnabled { get; set; }
        /// <summary>
        /// A null SearchItems list counts as empty.
        /// </summary>
        public override int ItemCount => SearchItems?.Count ?? 0;

        public override int GetItemViewType(int position)
        {
            // Every row uses the same layout, and the layout id doubles as the view type passed to
            // OnCreateViewHolder.
            return Resource.Layout.course_search_item_x;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is the layout resource id, so it is inflated directly.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == Resource.Layout.course_search_item_x)
            {
                return new CourseSearchItemViewHolder(view);
            }

            return null;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Resets the recycled holder before new values are written into it.
            ViewHolderUtil.TryPrepareForReuse(holder);

            var item = SearchItems[position];

            if (holder is CourseSearchItemViewHolder c)
            {
                c.NameLabel.Text = item.Name;
                c.AddressLabel.Text = item.AddressText;
                c.DistanceLabel.Text = item.DistanceText;
                c.Click = item.Click;
                // An item without Data replaces the address with the virtual-course message and
                // blanks the distance.
                if (item.Data == null)
                {
                    c.AddressLabel.Text = TextResource.CreateCompSearchCourseVirtualMessage;
                    c.DistanceLabel.Text = string.Empty;
                }
                else if (LinkedHandicapEnabled)
                {
                    // Matches provider names against the selected provider's name. If no provider
                    // is set, the comparison is against an empty string. Null providers or names
                    // count as no match.
                    if(item.Data.GPAProviders?.Any(x => x?.ProviderName?.Equals(HandicapProvider?.Name ?? string.Empty) ?? false) == true)
                    {
                        c.ImageView.SetImageResource(Resource.Drawable.ic_twotone_key_24);
                        c.ImageView.Visibility = ViewStates.Visible;
                    }
                }
            }

            ViewHolderUtil.TryRefreshLayout(holder);
        }
    }
}

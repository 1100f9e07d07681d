/*
 * Lists suggested friends below a fixed header panel. Position 0 is always the panel, and each
 * later position n shows Items[n - 1]. A layout resource id doubles as the view type, so
 * OnCreateViewHolder inflates whatever GetItemViewType returned.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.AmazingViews.Droid;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.SearchFriend;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
    public class FriendsSuggestionAdapter : RecyclerView.Adapter
    {
        public IList<SearchItem> Items { get; set; }

        /// <summary>
        /// The count includes the header row, so it is 1 even when Items is null or empty.
        /// </summary>
        public override int ItemCount => (Items?.Count ?? 0) + 1;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is FriendsSuggestionPanelViewHolder)
            {
                var h = holder as FriendsSuggestionPanelViewHolder;
                // An ItemCount of 1 or less means there are no suggestions, and the panel is told
                // so.
                h.SetUi(ItemCount <= 1);
            }
            else
            {
                // Shifts past the header. For example, position 1 binds Items[0].
                position--;

                var h = holder as SearchGnProfileSummaryViewHolder;

                var item = Items[position];
                h.SetUi(item);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_search_gn_suggested_friends_panel)
            {
                return new FriendsSuggestionPanelViewHolder(itemView);
            }
            else
                return new SearchGnProfileSummaryViewHolder(itemView);
        }

        public override int GetItemViewType(int position)
        {
            if (position == 0)
            {
                return Resource.Layout.layout_search_gn_suggested_friends_panel;
            }
            else
                return Resource.Layout.layout_search_gn_profile_summary;
        }

        public virtual void SetItems(IList<SearchItem> items)
        {
            // Stores the reference without notifying the view. The fragment refreshes the view
            // itself after attaching this adapter.
            Items = items;
        }
    }
}

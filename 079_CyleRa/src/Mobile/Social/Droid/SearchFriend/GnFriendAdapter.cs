/*
 * Shows search result rows, followed by a load-more row when the latest response filled a whole
 * page. EmptySearchItem entries in the list render as invite rows. Taps on those rows are
 * re-raised as LoadMore, which carries the current query, and InviteNow. Layout ids serve as view
 * types, so GetItemViewType decides which holder OnCreateViewHolder builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.SearchFriend;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
    public class GnFriendAdapter : RecyclerView.Adapter
    {
        protected IList<SearchItem> items;

        /// <summary>
        /// Defines a threeshold result per page
        /// </summary>
        protected int resultPerPage;

        /// <summary>
        /// Extra row flags
        /// When there are more results, it shows a load more row.
        /// </summary>
        protected GnSearchExtraRowType extraRowType;

        protected string currentQuery;

        public event EventHandler<string> LoadMore;
        public event EventHandler InviteNow;

        /// <summary>
        /// Only the load-more row adds to the count. With Invite, 3 items give 3 rows, so invite
        /// rows come from EmptySearchItem entries.
        /// </summary>
        public override int ItemCount => (items?.Count ?? 0) + (extraRowType == GnSearchExtraRowType.LoadMore ? 1 : 0);

        public GnFriendAdapter(int resultPerPage)
        {
            this.resultPerPage = resultPerPage;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is SearchGnProfileSummaryViewHolder)
            {
                var h = holder as SearchGnProfileSummaryViewHolder;

                // Result rows come first, so the position indexes items directly.
                var item = items[position];
                h.SetUi(item);
            }
            else if (holder is SearchGnLoadMoreViewHolder)
            {
                return; // no need to process this
            }
            else
            {
                // Any other holder is an invite row, and its text is reset on each bind.
                var h = holder as SearchGnInviteViewHolder;
                h.TitleTextView.Text = CommonText.NoResultsText;
                h.InviteThemTextView.Text = $"Invite them to {CommonText.BrandName}";
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_search_gn_invite)
            {
                var holder = new SearchGnInviteViewHolder(itemView);

                holder.TitleTextView.Text = CommonText.NoResultsText;
                // Handlers are attached once, when the holder is created rather than when it is
                // bound, so a recycled holder never gets a duplicate handler.
                holder.Click += OnInviteNow;

                return holder;
            }
            else if (viewType == Resource.Layout.layout_search_gn_load_more)
            {
                var holder = new SearchGnLoadMoreViewHolder(itemView);
                holder.Click += OnLoadMore;
                return holder;
            }
            else
            {
                var holder = new SearchGnProfileSummaryViewHolder(itemView);

                return holder;
            }
        }

        public override int GetItemViewType(int position)
        {
            // When items is null the lifted comparison is false, and control falls through to the
            // extra-row cases.
            if (position < items?.Count)
            {
                if (items[position] is EmptySearchItem)
                {
                    return Resource.Layout.layout_search_gn_invite;
                }
                return Resource.Layout.layout_search_gn_profile_summary;
            }

            if (extraRowType == GnSearchExtraRowType.LoadMore)
            {
                return Resource.Layout.layout_search_gn_load_more;
            }

            return Resource.Layout.layout_search_gn_invite;
        }

        /// <summary>
        /// A null query and null items leave no rows and an Invite extra type, because a null count
        /// never equals the page size.
        /// </summary>
        public virtual void ClearData() => SetItems(null, null, false);

        public virtual void SetItems(string currentQuery, IList<SearchItem> items, bool append)
        {
            this.currentQuery = currentQuery;

            // Appends only when something is already loaded. Otherwise the new page replaces the
            // old one, even if append was requested.
            if (this.items?.Count > 0 && append)
            {
                // Builds a new list rather than adding to the caller's list.
                var old = new List<SearchItem>(this.items);
                old.AddRange(items);
                this.items = old;
            }
            else
            {
                this.items = items;
            }

            // Compares the newest page, not the merged total. For example, with a page size of 10,
            // a first page of 10 gives load-more, and a following page of 4 gives invite even
            // though 14 items are shown.
            if (items?.Count == resultPerPage)
            {
                extraRowType = GnSearchExtraRowType.LoadMore;
            }
            else
            {
                extraRowType = GnSearchExtraRowType.Invite;
            }
        }

        protected virtual void OnInviteNow(object sender, int e)
        {
            InviteNow?.Invoke(sender, new EventArgs());
        }

        protected virtual void OnLoadMore(object sender, int e)
        {
            LoadMore?.Invoke(sender, currentQuery);
        }
    }
}

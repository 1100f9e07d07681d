/*
 * Binds a list of FriendItem objects to a RecyclerView, one row per item, each drawn by a
 * FriendViewHolder that is created once per inflated row and rebound as rows scroll. The view type
 * returned for every position is the row's layout resource id, so OnCreateViewHolder can inflate
 * viewType directly.
 */
using Android.Views;
using CyleRa.Social.Droid.Friends.Adapters.ViewHolders;
using CyleRa.Social.ViewModels.Friends;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Friends.Adapters
{
    public class FriendAdapter : RecyclerView.Adapter
    {
        public IList<FriendItem> Items { get; protected set; }

        public FriendAdapter(IList<FriendItem> items)
        {
            Items = items;
        }

        /// <summary>
        /// A null list counts as zero rows.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as FriendViewHolder;
            var item = Items[position];
            vh.SetUi(item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var vh = new FriendViewHolder(itemView);
            vh.Initiliaze();
            return vh;
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.layout_friend_list_item;
        }
    }
}

/*
 * Binds a list of FriendItem rows into a RecyclerView. OnCreateViewHolder inflates a
 * FriendViewHolder and wires its click once, and OnBindViewHolder passes the item at that position
 * to the holder's SetUi.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Social.ViewModels.Friends;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class FriendAdapter : RecyclerView.Adapter
    {
        public IList<FriendItem> Items { get; protected set; }

        public FriendAdapter(IList<FriendItem> items)
        {
            Items = items;
        }

        /// <summary>
        /// A null list counts as empty, so the list shows no rows instead of failing.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            FriendViewHolder friendHolder = holder as FriendViewHolder;
            var item = Items[position];
            friendHolder.SetUi(item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            FriendViewHolder viewHolder = new FriendViewHolder(LayoutInflater.From(parent.Context).Inflate(viewType, parent, false));
            viewHolder.Initiliaze();
            return viewHolder;
        }

        /// <summary>
        /// Every position reports the layout id as its view type, and OnCreateViewHolder passes
        /// that id straight to Inflate.
        /// </summary>
        public override int GetItemViewType(int position) => Resource.Layout.listItemFriend;
    }
}

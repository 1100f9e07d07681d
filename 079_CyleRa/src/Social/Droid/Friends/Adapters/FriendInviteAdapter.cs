/*
 * Shows selected invitees in a RecyclerView through FriendInviteSelectedViewHolder. A one-shot
 * flag calls the holder's Animate on the last row the first time that row is bound; the view type
 * doubles as the layout id that gets inflated.
 */
using Android.Views;
using CyleRa.Social.Droid.Friends.Adapters.ViewHolders;
using CyleRa.Social.ViewModels.Friends;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Friends.Adapters
{
    public class FriendInviteAdapter : RecyclerView.Adapter
    {
        protected IList<FriendItem> items;

        /// <summary>
        /// Cleared after the first Animate call, so later binds and scrolls never animate again for
        /// this adapter instance. For example, with 4 items the first bind of position 3 animates
        /// and no later bind does.
        /// </summary>
        protected bool animate;

        public FriendInviteAdapter(IList<FriendItem> items, bool animate)
        {
            this.items = items;
            this.animate = animate;
        }

        public override int ItemCount => items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as FriendInviteSelectedViewHolder;

            var item = items[position];
            vh.SetUi(item);

            if (animate && position == ItemCount - 1)
            {
                vh.Animate();
                animate = false;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var vh = new FriendInviteSelectedViewHolder(itemView);
            vh.Initialize();
            return vh;
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.layout_friend_invite_item;
        }
    }
}

/*
 * Lists invited friends in FriendInviteSelectedViewHolder rows. When built with animate set, the
 * last row fades in the first time it is bound; later binds show it without animation.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Social.ViewModels.Friends;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class FriendInviteAdapter : RecyclerView.Adapter
    {
        protected IList<FriendItem> items;
        /// <summary>
        /// One-shot flag: it is cleared after the first animation, so scrolling or rebinding does
        /// not replay it.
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
            FriendInviteSelectedViewHolder tempHolder = holder as FriendInviteSelectedViewHolder;
            var item = items[position];
            tempHolder.SetUi(item);

            // With 3 items only position 2 animates, and only while the flag is still true.
            if (animate && position == ItemCount - 1)
            {
                tempHolder.Animate();
                animate = false;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            FriendInviteSelectedViewHolder viewHolder = new FriendInviteSelectedViewHolder(LayoutInflater.From(parent.Context).Inflate(viewType, parent, false));
            viewHolder.Initialize();
            return viewHolder;
        }

        public override int GetItemViewType(int position) => Resource.Layout.listItemFriendSelected;
    }
}

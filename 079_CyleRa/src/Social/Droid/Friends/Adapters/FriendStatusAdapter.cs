/*
 * Feeds invite-status cells to a list, binding each FriendInviteStatusItem through
 * FriendStatusViewHolder. When the list is empty or null it shows a single placeholder cell
 * instead. The view type is the layout id that OnCreateViewHolder inflates.
 */
using Android.Views;
using CyleRa.Social.Droid.Friends.Adapters.ViewHolders;
using CyleRa.Social.ViewModels.Friends;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Friends.Adapters
{
    public class FriendStatusAdapter : RecyclerView.Adapter
    {
        protected IList<FriendInviteStatusItem> items;

        public FriendStatusAdapter(IList<FriendInviteStatusItem> items)
        {
            this.items = items;
        }

        /// <summary>
        /// False for a null list, because the lifted comparison null &gt; 0 is false.
        /// </summary>
        public bool HasItems => items?.Count > 0;

        /// <summary>
        /// Reports one row when there are no items so the placeholder still appears. With 0 items
        /// there is 1 row, bound with SetDefaultUi; with 3 items there are 3 rows, bound from the
        /// list.
        /// </summary>
        public override int ItemCount => HasItems ? items.Count : 1;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as FriendStatusViewHolder;

            if (HasItems)
            {
                var item = items[position];
                vh.SetUi(item);
            }
            else
            {
                vh.SetDefaultUi();
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var vh = new FriendStatusViewHolder(itemView);
            vh.Initialize();
            return vh;
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.layout_friend_status_item;
        }
    }
}

using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Features.Invites.Models;
using System.Collections.Generic;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Features.Invites.ViewHolders;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Features.Invites.Fragments
{
    /// <summary>
    /// Heterogeneous invitations list. Each layout resource id serves as the view type, so
    /// GetItemViewType and OnCreateViewHolder must stay in step.
    /// </summary>
    public class InvitationAdapter : RecyclerView.Adapter
    {
        public IList<ViewItem> Items { get; set; }

        public override int ItemCount
        {
            // An unset list shows zero rows instead of throwing.
            get { return Items?.Count ?? 0; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is InvitationHeaderViewHolder)
            {
                ((InvitationHeaderViewHolder)holder).SetUi(Items[position] as InviteHeaderViewItem);
            } 
            else if (holder is InvitationNoResultViewHolder)
            {
                ((InvitationNoResultViewHolder)holder).SetUi(Items[position] as InviteEmptyViewItem);
            } 
            else if (holder is FriendRequestNotificationViewHolder)
            {
                ((FriendRequestNotificationViewHolder)holder).SetUi(Items[position] as FriendRequestViewItem);
            } 
            else if (holder is CompetitionInviteNotificationViewHolder)
            {
                // Both invite kinds share this holder, so the bound item chooses the overload. Any
                // other type leaves the row with its previous contents.
                var item = Items[position];
                if (item is CompetitionInviteViewItem)
                    ((CompetitionInviteNotificationViewHolder)holder).SetUi((CompetitionInviteViewItem)item);
                else if (item is GroupScoringInviteViewItem)
                    ((CompetitionInviteNotificationViewHolder)holder).SetUi((GroupScoringInviteViewItem)item);
            }
        }

        /// <summary>
        /// Layout ids are unique ints, which lets them serve directly as view types and be passed
        /// to Inflate. An item of an unlisted type throws.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = Items[position];

            if (item is InviteEmptyViewItem)
                return Resource.Layout.Item_List_NoResult;
            if (item is InviteHeaderViewItem)
                return Resource.Layout.Item_List_Header;
            if (item is CompetitionInviteViewItem || item is GroupScoringInviteViewItem)
                return Resource.Layout.Item_List_CompetitionInviteNotification;
            if (item is FriendRequestViewItem)
                return Resource.Layout.Item_List_FriendRequestNotification;

            // A null item fails here with a NullReferenceException when GetType is called.
            throw new System.NotSupportedException($"Unsupported item: {item.GetType()}");
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view is inflated without attaching it; RecyclerView attaches it itself.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.Item_List_Header)
                return new InvitationHeaderViewHolder(view);
            if (viewType == Resource.Layout.Item_List_NoResult)
                return new InvitationNoResultViewHolder(view);
            if (viewType == Resource.Layout.Item_List_FriendRequestNotification)
                return new FriendRequestNotificationViewHolder(view);
            if(viewType == Resource.Layout.Item_List_ActiveCompetitionNotification)
                return new ActiveCompetitionNotificationViewHolder(view);
            if(viewType == Resource.Layout.Item_List_CompetitionInviteNotification)
                return new CompetitionInviteNotificationViewHolder(view);

            // Reached only for a layout id that none of the branches above handles.
            throw new System.NotSupportedException($"Unsupported viewType: {viewType}");
        }
    }
}

/*
 * Binds a mixed list of friend-screen view items to a RecyclerView: section titles, an
 * add-by-email card, profile rows, an empty-result message and a trailing loading row.
 * GetItemViewType returns a layout resource id, OnCreateViewHolder inflates that id and picks the
 * matching holder, and OnBindViewHolder fills each holder according to its type. Paging runs
 * through the loading row: binding it fires LoadMoreItemsAction once, and LoadMoreItems removes
 * that row, appends the next page and reopens the gate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Content.Res;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Compete.Base.Models;
using ViewGroup = Android.Views.ViewGroup;
using CyleRa.Compete.Droid.Features.Competitions;
using CyleRa.Compete.Droid.Features.Invites.ViewHolders;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Features.Friends.ViewModels;
using CyleRa.Compete.Social.Models;
using CyleRa.Compete.Util;
using Cylera.AmazingViews.Droid;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using AColor = Android.Graphics.Color;

namespace CyleRa.Compete.Droid.Features.Social.Friends
{
    public class FriendListAdapter : RecyclerView.Adapter
    {
        public Context context;
        public List<ViewItem> Items { get; set; }
        /// <summary>
        /// A null Items list reports zero rows.
        /// </summary>
        public override int ItemCount => Items?.Count??0;

        /// <summary>
        /// Set when the loading row is bound and cleared in LoadMoreItems, so scrolling that row in
        /// and out repeatedly still requests only one page at a time.
        /// </summary>
        public bool IsFetching { get; set; }
        public Action LoadMoreItemsAction { get; set; }

        public FriendListAdapter(Context context, List<ViewItem> items)
        {
            this.context = context;
            Items = items;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];

            if (holder is TitleViewHolder titleHolder)
            {
                if (item is HeaderFriendListItem headerItem)
                {
                    // Section titles are shown in upper case.
                    titleHolder.TitleText.Text = headerItem.TitleLabel.ToUpper();
                }
            }
            else if (holder is FriendManuallyInviteViewHolder manuallyInviteHolder)
            {
                var addEmail = item as AddEmailItem;
                manuallyInviteHolder.CardTitle.Text = addEmail.CardTitle;
                manuallyInviteHolder.TitleText.Text = addEmail.TitleLabel;
                manuallyInviteHolder.DetailText.Text = addEmail.ActionLabel;
                manuallyInviteHolder.DetailText.SetPadding(GraphicsUtil.DipToPx(16), GraphicsUtil.DipToPx(4), GraphicsUtil.DipToPx(16), GraphicsUtil.DipToPx(4));
                ThemingUtil.ApplyStyle(manuallyInviteHolder.DetailText, ControlStyle.NeutralDarkest, TextStyle.Bold);
                // The click handler was attached once in the holder's constructor; only the action
                // it invokes is swapped here. Recycled holders therefore never gain extra
                // handlers.
                manuallyInviteHolder.ClickAction = item.Click;
            }
            else if (holder is FriendItemViewHolder friendItemHolder)
            { 
                var customerItem = item as CustomerProfileViewItem;
                friendItemHolder.FullNameText.Text = customerItem.NameText;
                friendItemHolder.AddressText.Text = customerItem.LocationText;
                friendItemHolder.SetImageProfile(customerItem.InitialsText, customerItem.UserPhotoUrl);
                
                
                // Invite rows are tested first, so they show their state text. Other profile rows
                // show a check icon when decorated as checked and a plus icon otherwise.
                if (item is CompInviteProfileViewItem inviteProfileViewItem)
                {
                    friendItemHolder.StatusBtn.Text = inviteProfileViewItem.State;
                    friendItemHolder.StatusBtn.Visibility = ViewStates.Visible;
                    friendItemHolder.StatusImg.Visibility = ViewStates.Gone;
                }
                else if (item is CustomerProfileViewItem viewItem)
                {
                    friendItemHolder.StatusBtn.Visibility = ViewStates.Gone;
                    friendItemHolder.StatusImg.Visibility = ViewStates.Visible;
                    friendItemHolder.StatusImg.SetImageResource(viewItem.Decoration == ViewItem.DecorationStyle.Checked ? Resource.Drawable.ic_player_check : Resource.Drawable.ic_player_plus);
                }


                friendItemHolder.CellAction = item.Click;
            }
            else if (holder is InvitationNoResultViewHolder noResultHolder)
            {
                var emptyItem = item as EmptyFriendListMessageItem;
                noResultHolder.Title.Text = emptyItem.Title;
                noResultHolder.SubTitle.Text = emptyItem.SubTitle;
                noResultHolder.ImageView.SetImageResource(Resource.Drawable.ic_messageicon);
                var color = new Android.Graphics.Color(ContextCompat.GetColor(noResultHolder.ImageView.Context, Resource.Color.brightTeal));
                noResultHolder.ImageView.SetColorFilter(color, PorterDuff.Mode.SrcAtop);
            }
            else if (holder is LoadMoreCellItemViewHolder loadMoreCellHolder )
            {

                // Binding the loading row requests the next page only if no fetch is in flight.
                // IsFetching stays true until LoadMoreItems runs.
                if (!IsFetching)
                {
                    IsFetching = true;
                    LoadMoreItemsAction?.Invoke();
                }
            }
            else
            {
                // Any other holder type throws, so a new item kind needs a branch here as well as
                // in GetItemViewType and OnCreateViewHolder.
                throw new TypeLoadException("Unnespected type:"+item?.GetType()?.FullName);
            }
            // TryConfigure runs for every holder, after the type-specific binding above.
            holder.TryConfigure(item, true);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is itself a layout resource id (see GetItemViewType), so it is inflated
            // directly and then matched to a holder type.
            View inflatedView = LayoutInflater.From(parent.Context).
                                    Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.item_add_manually_list_title)
            {
                return new TitleViewHolder(inflatedView);
            }
            else if (viewType == Resource.Layout.item_add_invitation_manually)
            {
                return new FriendManuallyInviteViewHolder(inflatedView);
            }
            else if (viewType == Resource.Layout.item_add_manually)
            {
                return new FriendItemViewHolder(inflatedView);
            }
            else if (viewType == Resource.Layout.item_list_skeleton)
            {
                return new LoadMoreCellItemViewHolder(inflatedView);
            }
            else if (viewType == Resource.Layout.item_invitatione_no_result)
            {
                return new InvitationNoResultViewHolder(inflatedView);
            }

            throw new TypeLoadException($"Unnespected layout: {inflatedView}");
        }

        public override int GetItemViewType(int position)
        {
            var item = Items[position];

            // The returned layout ids double as view types, and each one needs a branch in
            // OnCreateViewHolder.
            if (item is HeaderFriendListItem)
            {
                return Resource.Layout.item_add_manually_list_title;
            }
            else if (item is AddEmailItem)
            {
                return Resource.Layout.item_add_invitation_manually;
            }
            else if (item is CompInviteProfileViewItem || item is CustomerProfileViewItem)
            {
                return Resource.Layout.item_add_manually;
            }
            else if (item is EmptyFriendListMessageItem)
            {
                return Resource.Layout.item_invitatione_no_result;
            }
            else if (item is ViewItemMore)
            {
                return Resource.Layout.item_list_skeleton;
            }

            throw new TypeLoadException("Unnespected type:" + Items[position]?.GetType()?.FullName);
        }

        public void LoadMoreItems(List<ViewItem> result)
        {
            // Example: a list of 21 items ending with the loading row gets a 20-item page. The
            // loading row at index 20 is removed, from becomes 20, positions 20–39 are reported as
            // inserted, and fetching is allowed again.
            RemoveLoadMoreItem();
            var from = Items.Count;
            Items.AddRange(result);
            NotifyItemRangeInserted(from, result.Count);
            IsFetching = false;
        }

        public void RemoveLoadMoreItem()
        {
            // Only a trailing ViewItemMore is removed; if the last item is anything else, the list
            // is left unchanged.
            var lastItem = Items.Last();
            if (lastItem is ViewItemMore loadMoreItem)
            {
                var position = Items.Count - 1;
                Items.RemoveAt(position);
                NotifyItemRemoved(position);
            }
        }
    }

    public class TitleViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Each of these view properties runs FindViewById on every access instead of caching the
        /// view.
        /// </summary>
        public TextView TitleText => ItemView.FindViewById<TextView>(Resource.Id.sectionTitleTxt);

        public TitleViewHolder(View itemView) : base(itemView) { }
    }

    public class FriendManuallyInviteViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image => ItemView.FindViewById<ImageView>(Resource.Id.primaryImg);
        public TextView CardTitle => ItemView.FindViewById<TextView>(Resource.Id.cardTitle);
        public TextView TitleText => ItemView.FindViewById<TextView>(Resource.Id.titleText);
        public TextView DetailText => ItemView.FindViewById<TextView>(Resource.Id.detailTxt);

        public Action ClickAction { get; set; }

        public FriendManuallyInviteViewHolder(View itemView) : base(itemView)
        {
            // Subscribed once per holder; the bound item's action is supplied later through
            // ClickAction.
            ItemView.Click += (a,e) => { ClickAction?.Invoke(); };

        }

    }

    public class FriendItemViewHolder : RecyclerView.ViewHolder
    {
        public TextCircleView Initials => ItemView.FindViewById<TextCircleView>(Resource.Id.tv_player_initials);

        public ImageView ImageProfile => ItemView.FindViewById<ImageView>(Resource.Id.iv_player_image);

        public TextView FullNameText => ItemView.FindViewById<TextView>(Resource.Id.tv_player_name);
        public TextView AddressText => ItemView.FindViewById<TextView>(Resource.Id.tv_player_address);

        public TextView StatusBtn => ItemView.FindViewById<TextView>(Resource.Id.tv_player_SendInvites);
        public ImageView StatusImg => ItemView.FindViewById<ImageView>(Resource.Id.iv_player_Status);

        public Action CellAction { get; set; }

        private string currentImageUrl;

        public FriendItemViewHolder(View itemView) : base(itemView)
        {
            ItemView.Click += (a, e) => { CellAction?.Invoke(); };
        }

        public void SetImageProfile(string initials, string imageUrl)
        {
            // The photo is hidden and the initials are set first, so a recycled row shows initials
            // until its own photo has loaded.
            ImageProfile.Visibility = ViewStates.Gone;
            Initials.SetValue(initials);
            // Remembering the requested URL lets a late success from an earlier bind be ignored
            // once the holder has been rebound to a different URL.
            currentImageUrl = imageUrl;

            // A null or whitespace URL leaves only the initials visible.
            if (!string.IsNullOrWhiteSpace(imageUrl))
            {
                ImageService.Instance.LoadUrl(imageUrl)
                    .Transform(new CircleTransformation())
                    .Success(() =>
                    {
                        // The visibility change is posted to the row's view so it runs on the UI
                        // thread.
                        ItemView.Post(() =>
                        {
                            if (currentImageUrl == imageUrl)
                            {
                                ImageProfile.Visibility = ViewStates.Visible;
                            }
                        });
                    })
                    .Into(ImageProfile);
            }
        }
    }
}

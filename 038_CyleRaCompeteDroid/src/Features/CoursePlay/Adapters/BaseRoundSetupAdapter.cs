/*
 * Turns a flat list of round-setup view items into RecyclerView rows for a sectioned adapter that
 * shows no headers or footers. Subclasses supply RoundSetupItems and override the change hooks.
 * GetItemViewType maps each item's runtime type to a layout id, OnCreateItemViewHolder inflates
 * that same id and picks the matching holder, and OnBindItemViewHolder fills it. Card and
 * challenge rows build a fresh child view for each nested item and place these views into the
 * holder's container on every bind. Switch rows send their checked state through the protected
 * handlers into the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    /// <summary>
    /// Subclasses must supply RoundSetupItems. The virtual On...Changed hooks do nothing unless a
    /// subclass overrides them.
    /// </summary>
    public abstract class BaseRoundSetupAdapter : Adapter
    {
        /// <summary>
        /// Read on every count, view-type and bind call, so the rows reflect whatever list this
        /// returns at that moment. A null list yields zero rows in GetItemCount.
        /// </summary>
        protected abstract IList<ViewItem> RoundSetupItems { get; }

        public override bool ShowsHeader(int section)
        {
            return false;
        }

        /// <summary>
        /// The section argument is ignored. Every section reports the whole list, and rows are
        /// looked up by IndexPath.Item alone.
        /// </summary>
        public override int GetItemCount(int section)
        {
            return RoundSetupItems?.Count ?? 0;
        }

        /// <summary>
        /// Header and footer holders are null and binding them does nothing, which matches
        /// ShowsHeader returning false.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        public override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section)
        {
        }

        public override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder, int section)
        {
        }

        /// <summary>
        /// The returned value is a layout resource id, and OnCreateItemViewHolder inflates it
        /// directly as the view type. For example, a SetupManageGolfersItem yields
        /// item_round_setup_manage_golfers, which later becomes a
        /// RoundSetupManageGolfersViewHolder. Any other item type throws InvalidOperationException.
        /// </summary>
        public override int GetItemViewType(IndexPath indexPath)
        {
            var viewItem = RoundSetupItems[indexPath.Item];

            if (viewItem is SetupCardItem)
                return Resource.Layout.item_round_setup_card;

            if (viewItem is SetupManageGolfersItem)
                return Resource.Layout.item_round_setup_manage_golfers;

            if (viewItem is SetupChallengeInvitesItem)
                return Resource.Layout.item_round_setup_challenge_invites;

            throw new InvalidOperationException();
        }

        public override RecyclerView.ViewHolder OnCreateItemViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is inflated as a layout id, so it must be one of the three ids from
            // GetItemViewType. Any other id inflates and then throws.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            RecyclerView.ViewHolder viewHolder = null;
            
            if (viewType == Resource.Layout.item_round_setup_card)
                viewHolder = new RoundSetupCardViewHolder(view);
            else if (viewType == Resource.Layout.item_round_setup_manage_golfers)
                viewHolder= new RoundSetupManageGolfersViewHolder(view);
            else if (viewType == Resource.Layout.item_round_setup_challenge_invites)
                viewHolder = new RoundSetupChallengeInviteViewHolder(view);

            return viewHolder ?? throw new InvalidOperationException();
        }

        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, IndexPath indexPath)
        {
            var item = RoundSetupItems[indexPath.Item];
            var cardHolder = holder as RoundSetupCardViewHolder;
            var cardItem = item as SetupCardItem;

            // Card rows rebuild their nested rows from cardItem.RoundSetupItems on each bind.
            // AddSubViews clears the container first, so a recycled holder keeps no rows from an
            // earlier item.
            if (cardHolder != null)
            {
                cardHolder.SetUi(cardItem);
                var subviews = cardItem.RoundSetupItems.Select(x =>
                {
                    return BuildViewItem(x, holder.ItemView.Context);
                });

                cardHolder.AddSubViews(subviews.ToList());
            }
            else if (holder is RoundSetupManageGolfersViewHolder golferHolder)
            {
                golferHolder.SetUi(item as SetupManageGolfersItem);
            }
            else if (holder is RoundSetupChallengeInviteViewHolder challengeHolder)
            {
                var invitesItem = item as SetupChallengeInvitesItem;
                // The challenge section's title and description are fixed text resources, not
                // values taken from the item.
                challengeHolder.Title.Text = TextResource.SetupRoundChallengeSectionTitle;
                challengeHolder.Description.Text = TextResource.SetupRoundChallengeSectionDescription;
                var subviews = invitesItem.ChallengeItems.Select(x =>
                {
                    return BuildChallengeViewItem(x, holder.ItemView.Context);
                }).ToList();
                // hide the divider of the last challenge row
                var lastSubview = subviews.LastOrDefault();
                // An empty challenge list gives null here, so no divider is touched and the
                // container is simply cleared.
                if (lastSubview != null) {
                    var dividerView = lastSubview.FindViewById<View>(Resource.Id.divider_view);
                    dividerView.Visibility = ViewStates.Gone;
                }

                challengeHolder.AddSubViews(subviews);
            }
        }

        /// <summary>
        /// Ignores senders that are not SwitchCompat. Otherwise it reports the new state to
        /// OnHandicapChanged before re-tinting the switch to match it.
        /// </summary>
        protected void OnHandicapValueChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var switchButton = sender as SwitchCompat;
            if (switchButton != null)
            {
                OnHandicapChanged(e.IsChecked);
                ColorUtil.SetTintColor(switchButton, e.IsChecked);
            }
        }

        /// <summary>
        /// Same flow as the handicap handler, but reports to OnAutoScoringChanged.
        /// </summary>
        protected void OnAutoScoringValueChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var switchButton = sender as SwitchCompat;
            if (switchButton != null)
            {
                OnAutoScoringChanged(e.IsChecked);

                ColorUtil.SetTintColor(switchButton, e.IsChecked);
            }
        }

        protected virtual void OnRoundTypeChanged(RoundType roundType)
        {
        }

        protected virtual void OnHandicapChanged(bool handicapOn)
        {
        }

        protected virtual void OnAutoScoringChanged(bool autoScoringOn)
        {
        }

        /// <summary>
        /// Inflates a detached item_title_detail row (null parent) and fills it by item type.
        /// Course rows get a 26sp title and a content-colored address subtitle. Starting-hole and
        /// tee rows show a name and a value. The two switch rows host a new SwitchCompat as the
        /// accessory. Any unmatched type keeps the plain inflated row.
        /// </summary>
        private View BuildViewItem(ViewItem item, Context context)
        {
            var titleDetailView = LayoutInflater.From(context).Inflate(Resource.Layout.item_title_detail, null, false);
            var titleDetailHolder = new Droid.Views.BasicTitleDetailXViewHolder(titleDetailView);

            if (item is SetupCourseItem courseItem)
            {
                titleDetailHolder.TitleLabel.SetTextSize(ComplexUnitType.Sp, 26);
                titleDetailHolder.SubtitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gn_content_color));
                titleDetailHolder.TitleLabel.Text = courseItem.NameText;
                titleDetailHolder.SubtitleLabel.Text = courseItem.AddressText;
            }
            else if (item is SetupStartingHoleItem startItem)
            {
                titleDetailHolder.TitleLabel.Text = startItem.NameText;
                titleDetailHolder.DetailLabel.Text = startItem.ValueText;
            }
            else if (item is SetupTeeMarkerItem teeItem)
            {
                titleDetailHolder.TitleLabel.Text = teeItem.NameText;
                titleDetailHolder.DetailLabel.Text = teeItem.ValueText;
            }
            else if (item is SetupHandicapScoringItem hcpScoringItem)
            {
                var switchButton = new SwitchCompat(titleDetailHolder.ItemView.Context);
                // The tint is set from the current value up front, because the change handler only
                // re-tints on later toggles.
                ColorUtil.SetTintColor(switchButton, hcpScoringItem.Data);
                switchButton.Checked = hcpScoringItem.Data;
                switchButton.Enabled = hcpScoringItem.Enabled;
                // The switch is brand new, so the removal finds nothing and the handler ends up
                // attached exactly once.
                switchButton.CheckedChange -= OnHandicapValueChanged;
                switchButton.CheckedChange += OnHandicapValueChanged;

                titleDetailHolder.SubtitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gn_content_color));
                titleDetailHolder.TitleLabel.Text = hcpScoringItem.TitleText;
                titleDetailHolder.SubtitleLabel.Text = hcpScoringItem.DescriptionText;
                titleDetailHolder.AccessoryView = switchButton;
            }
            else if (item is HandicapConfirmationItem hcpConfirmationItem)
            {
                // The confirmation row replaces the holder's ItemView with its own layout. The
                // returned view is therefore item_round_setup_confirm_handicap_view rather than
                // the title-detail row. Tapping it calls TriggerOnClick(false).
                var confirmItemView = LayoutInflater.From(context).Inflate(Resource.Layout.item_round_setup_confirm_handicap_view, null, false);

                var lbDesc = confirmItemView.FindViewById<TextView>(Resource.Id.txtViewDesc);
                var lbHandicap = confirmItemView.FindViewById<TextView>(Resource.Id.txtViewHandicap);
                var container = confirmItemView.FindViewById<LinearLayout>(Resource.Id.HcpContainer);

                lbDesc.Text = hcpConfirmationItem.DescriptionText;
                lbHandicap.Text = hcpConfirmationItem.HandicapText;                

                confirmItemView.Click += (s, e) =>
                {
                    hcpConfirmationItem?.TriggerOnClick(false);
                };

                titleDetailHolder.ItemView = confirmItemView;
            }
            else if (item is SetupAutoScoringItem autoScoringItem)
            {
                var switchButton = new SwitchCompat(titleDetailHolder.ItemView.Context);
                ColorUtil.SetTintColor(switchButton, autoScoringItem.Data);
                switchButton.Checked = autoScoringItem.Data;
                switchButton.Enabled = autoScoringItem.Enabled;
                switchButton.CheckedChange -= OnAutoScoringValueChanged;
                switchButton.CheckedChange += OnAutoScoringValueChanged;

                titleDetailHolder.SubtitleLabel.SetTextColor(ColorUtil.GetColorFromResource(context, Resource.Color.gn_content_color));
                titleDetailHolder.TitleLabel.Text = autoScoringItem.TitleText;
                titleDetailHolder.SubtitleLabel.Text = autoScoringItem.DescriptionText;
                titleDetailHolder.AccessoryView = switchButton;
                // Only the auto-scoring row hides its separator.
                titleDetailHolder.Separetor.Visibility = ViewStates.Gone;
            }

            // Runs for every branch after the type-specific setup, on a holder whose ItemView may
            // have been replaced above.
            ViewHolderUtil.TryConfigure(titleDetailHolder, item, true);

            return titleDetailHolder.ItemView;
        }

        /// <summary>
        /// Each challenge becomes a detached item_round_setup_challenge row. It shows a
        /// circle-cropped icon loaded from IconUrl, the title, the buy-in amount, and a status
        /// label whose background comes from ChallengeStatusBackground. Tapping the row calls
        /// TriggerOnClick(false) on the item.
        /// </summary>
        private View BuildChallengeViewItem(ViewItem item, Context context)
        {
            var challenge = item as SetupChallengeItem;
            var challengeView = LayoutInflater.From(context).Inflate(Resource.Layout.item_round_setup_challenge, null, false);
            
            var imageView = challengeView.FindViewById<ImageView>(Resource.Id.iconImgView);
            var titleLabel = challengeView.FindViewById<TextView>(Resource.Id.txtViewTitle);
            var amountLabel = challengeView.FindViewById<TextView>(Resource.Id.txtViewAmount);
            var statusLabel = challengeView.FindViewById<TextView>(Resource.Id.txtViewStatus);

            FFImageLoading.ImageService.Instance
               .LoadUrl(challenge.IconUrl)
               .Transform(new FFImageLoading.Transformations.CircleTransformation())
               .Into(imageView);
            titleLabel.Text = challenge.TitleText;
            amountLabel.Text = challenge.BuyInAmountText;
            statusLabel.Text = challenge.InviteStatusText;
            statusLabel.SetBackgroundResource(ChallengeStatusBackground(challenge.InviteStatus));
            
            challengeView.Click += (s, e) => {
                challenge?.TriggerOnClick(false);
            };

            return challengeView;
        }

        /// <summary>
        /// Accepted and Invited each get their own background. A null status or any other value
        /// falls through to the uninvited one. For example, null skips the switch and returns
        /// challenge_uninvited_button_background.
        /// </summary>
        private int ChallengeStatusBackground(ChallengeInviteStatus? status)
        {
            if (status.HasValue) 
            {
                switch (status.GetValueOrDefault()) {
                    case ChallengeInviteStatus.Accepted:
                        return Resource.Drawable.challenge_accepted_button_background;
                    case ChallengeInviteStatus.Invited:
                        return Resource.Drawable.challenge_invited_button_background;
                    default:
                        break;
                };
            }
            return Resource.Drawable.challenge_uninvited_button_background;
        }
    }
}

/*
 * Fills a partner benefit card with the partner logo, description and underlined terms link. Below
 * that it shows either a join card for non-members or up to two promo code cards for members.
 * SetUi treats Benefits[0] as the main benefit and Benefits[1], when present, as the second. Each
 * code gets an expiring-soon badge when its expiry falls on or before now plus the configured
 * threshold. The constructor wires the click handlers once, and they read the stored item at click
 * time, so membership checks follow the latest bind.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using CyleRa.Business.Rewards.Model.RewardItems;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Mobile.Rewards;
using CyleRa.Mobile.Rewards.Droid;

namespace CyleRa.Droid.Rewards.ViewHolders
{
    public class PartnerBenefitViewHolder : BaseRewardsViewHolder
    {
        public LinearLayout PartnerBenefitViewAll { get; }
        public ImageView PartnerIcon { get; }
        public TextView PartnerDescription { get; }
        public TextView TermsAndConditionsLabel { get; }

        public AndroidX.CardView.Widget.CardView PromoCodeCard { get; }
        public ImageView PartnerIconSmall { get; }
        public TextView PromoCodeLabel { get; }
        public TextView PromoCodeExpiration { get; }
        public ImageView PromoCodeCopyIcon { get; }
        public LinearLayout PromoCodeExpiringSoonLayout { get; }
        public TextView PromoCodeExpiringSoonTextView { get; }

        public AndroidX.CardView.Widget.CardView SecondPromoCodeCard { get; }
        public ImageView SecondPartnerIconSmall { get; }
        public TextView SecondPromoCodeLabel { get; }
        public TextView SecondPromoCodeExpiration { get; }
        public ImageView SecondPromoCodeCopyIcon { get; }
        public LinearLayout SecondPromoCodeExpiringSoonLayout { get; }
        public TextView SecondPromoCodeExpiringSoonTextView { get; }

        public AndroidX.CardView.Widget.CardView JoinLanreDorCard { get; }
        public ImageView JoinLanreDorIcon { get; }
        public TextView JoinLanreDorText { get; }

        /// <summary>
        /// Set by SetUi and read by every click handler.
        /// </summary>
        protected PartnerBenefitItem PartnerBenefitItem;

        public PartnerBenefitViewHolder(View itemView) : base(itemView)
        {
            PartnerBenefitViewAll = itemView.FindViewById<LinearLayout>(Resource.Id.ll_view_all_partner_benefits);
            PartnerIcon = itemView.FindViewById<ImageView>(Resource.Id.iv_partner_icon);
            PartnerDescription = itemView.FindViewById<TextView>(Resource.Id.tv_partner_desc);
            TermsAndConditionsLabel = itemView.FindViewById<TextView>(Resource.Id.tv_terms_and_conditions);

            PromoCodeCard = itemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.cardView5);
            PartnerIconSmall = itemView.FindViewById<ImageView>(Resource.Id.iv_partner_icon_small);
            PromoCodeLabel = itemView.FindViewById<TextView>(Resource.Id.tv_partner_code);
            PromoCodeExpiration = itemView.FindViewById<TextView>(Resource.Id.tv_expiration_date);
            PromoCodeCopyIcon = itemView.FindViewById<ImageView>(Resource.Id.img_view_code);
            PromoCodeExpiringSoonLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_expiring_soon);
            PromoCodeExpiringSoonTextView = itemView.FindViewById<TextView>(Resource.Id.tv_expiring_soon);

            SecondPromoCodeCard = itemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.cardView6);
            SecondPartnerIconSmall = itemView.FindViewById<ImageView>(Resource.Id.iv_second_partner_icon_small);
            SecondPromoCodeLabel = itemView.FindViewById<TextView>(Resource.Id.tv_second_partner_code);
            SecondPromoCodeExpiration = itemView.FindViewById<TextView>(Resource.Id.tv_second_expiration_date);
            SecondPromoCodeCopyIcon = itemView.FindViewById<ImageView>(Resource.Id.img_second_view_code);
            SecondPromoCodeExpiringSoonLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_second_expiring_soon);
            SecondPromoCodeExpiringSoonTextView = itemView.FindViewById<TextView>(Resource.Id.tv_second_expiring_soon);

            JoinLanreDorCard = itemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.cardView);
            JoinLanreDorIcon = itemView.FindViewById<ImageView>(Resource.Id.img_gp_join_icon);
            JoinLanreDorText = itemView.FindViewById<TextView>(Resource.Id.tv_gp_join);

            // Assigning the property sets the paint flags to underline only, replacing any flags
            // set before.
            TermsAndConditionsLabel.PaintFlags = PaintFlags.UnderlineText;

            JoinLanreDorCard.Click += JoinLanreDorCardOnClick;

            PromoCodeCard.Click += PromoCodeCardOnClick;

            // Both promo cards share one handler, and PromoCodeCardOnClick uses the sender to
            // decide which code to copy.
            SecondPromoCodeCard.Click += PromoCodeCardOnClick;

            TermsAndConditionsLabel.Click += TermsAndConditionsLabelOnClick;
        }

        public virtual void SetUi(PartnerBenefitItem partnerBenefitItem, Android.Content.Context context)
        {
            PartnerBenefitItem = partnerBenefitItem;
            // Needs at least one benefit, because index 0 is read without a check.
            var benefit = partnerBenefitItem.PartnerBenefit.Benefits[0];
            // ClubCar and Marriott get matching large and small icons on both cards. Any other
            // partner ID hides both promo cards here, before the membership branch below sets
            // their visibility again.
            switch(benefit.PartnerID)
            {
                case (int)CustomerOfferPartnerLogoId.ClubCar:
                    PartnerIcon.SetImageResource(Resource.Drawable.icon_club_car);
                    PartnerIconSmall.SetImageResource(Resource.Drawable.ic_clubcar_benefit);
                    SecondPartnerIconSmall.SetImageResource(Resource.Drawable.ic_clubcar_benefit);
                    break;
                case (int)CustomerOfferPartnerLogoId.Marriott:
                    PartnerIcon.SetImageResource(Resource.Drawable.ic_marriott_back);
                    PartnerIconSmall.SetImageResource(Resource.Drawable.ic_marriott_icon_small);
                    SecondPartnerIconSmall.SetImageResource(Resource.Drawable.ic_marriott_icon_small);
                    break;
                default:
                    PromoCodeCard.Visibility = ViewStates.Gone;
                    SecondPromoCodeCard.Visibility = ViewStates.Gone;
                    break;
            }

            PartnerDescription.Text = benefit.Description;
            PromoCodeLabel.Text = benefit.ReferenceID;

            // The cutoff is local now plus ExpiringThresholdDays, converted to UTC so it compares
            // with expiry dates also in UTC. With a threshold of 7, a code expiring in 5 days
            // shows the badge and one expiring in 10 days does not.
            var now = DateTime.Now;
            now = now.AddDays(AppConfigService.Configs.Rewards.ExpiringThresholdDays);
            DateTime utcOneWeekDate = now.ToUniversalTime();

            if(benefit != null && benefit.ExpirationDate != null)
            {
                var expirationDate = benefit.ExpirationDate.ToUniversalTime();
                // The month, day and year are taken from the UTC date, so the displayed day is the
                // UTC day.
                var expirationString = RewardsModuleResource.ExpirationDateCopy(expirationDate.Month, expirationDate.Day, expirationDate.Year);
                PromoCodeExpiration.Text = expirationString;
                PromoCodeExpiringSoonLayout.Visibility = expirationDate > utcOneWeekDate ? ViewStates.Gone : ViewStates.Visible;
            }

            // Non-members get the partner background color, a join card carrying the partner name,
            // and no promo cards. Members get the first promo card, while the second stays hidden
            // until the count check below.
            if(!partnerBenefitItem.IsMember)
            {
                var partnerColor = new Color(ContextCompat.GetColor(context, Resource.Color.colorPartnerBackground));
                PartnerBenefitViewAll.SetBackgroundColor(partnerColor);
                PartnerIcon.SetBackgroundColor(partnerColor);

                JoinLanreDorText.Text = benefit?.PartnerName;

                JoinLanreDorCard.Visibility = ViewStates.Visible;

                PromoCodeCard.Visibility = ViewStates.Gone;
                SecondPromoCodeCard.Visibility = ViewStates.Gone;

                JoinLanreDorIcon.SetImageResource(Resource.Drawable.ic_lanredor_program);
            }
            else
            {
                JoinLanreDorCard.Visibility = ViewStates.Gone;
                PromoCodeCard.Visibility = ViewStates.Visible;

                SecondPromoCodeCard.Visibility = ViewStates.Gone;
            }

            // When a second benefit exists, its code and expiry are always filled in, but its card
            // is shown only to members. With a single benefit the second card stays hidden.
            if(partnerBenefitItem.PartnerBenefit.Benefits.Count > 1)
            {
                var secondBenefit = partnerBenefitItem.PartnerBenefit.Benefits[1];
                SecondPromoCodeLabel.Text = secondBenefit.ReferenceID;

                var expirationDate = secondBenefit.ExpirationDate.ToUniversalTime();
                var expirationString = RewardsModuleResource.ExpirationDateCopy(expirationDate.Month, expirationDate.Day, expirationDate.Year);
                SecondPromoCodeExpiration.Text = expirationString;
                SecondPromoCodeExpiringSoonLayout.Visibility = expirationDate > utcOneWeekDate ? ViewStates.Gone : ViewStates.Visible;

                SecondPromoCodeCard.Visibility = partnerBenefitItem.IsMember ? ViewStates.Visible : ViewStates.Gone;
            }
            else
            {
                SecondPromoCodeCard.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Joining is offered only to non-members.
        /// </summary>
        private void JoinLanreDorCardOnClick(object sender, EventArgs e)
        {
            if(!PartnerBenefitItem.IsMember)
                PartnerBenefitItem?.JoinClick();
        }

        /// <summary>
        /// Copying is allowed only for members. A tap on PromoCodeCard copies the first code. Any
        /// other sender is taken as the second card and copies Benefits[1], but only if it exists.
        /// </summary>
        private void PromoCodeCardOnClick(object sender, EventArgs e)
        {
            if(!PartnerBenefitItem.IsMember)
                return;

            if(sender == PromoCodeCard)
                PartnerBenefitItem?.CopyClick(PartnerBenefitItem.PartnerBenefit.Benefits[0].ReferenceID);
            else
            {
                if(PartnerBenefitItem.PartnerBenefit.Benefits.Count > 1)
                    PartnerBenefitItem?.CopyClick(PartnerBenefitItem.PartnerBenefit.Benefits[1].ReferenceID);
            }
        }

        /// <summary>
        /// The terms link responds only for members.
        /// </summary>
        private void TermsAndConditionsLabelOnClick(object sender, EventArgs e)
        {
            if(PartnerBenefitItem.IsMember)
                PartnerBenefitItem?.TermsClick();
        }
    }
}

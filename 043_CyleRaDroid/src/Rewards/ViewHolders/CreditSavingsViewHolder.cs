/*
 * Fills one rewards savings card, using one of two layouts depending on membership. The
 * constructor finds the views once and sets the three fixed card captions. SetUi runs on each
 * bind, stores the item and sets every visibility in both branches, so a recycled holder from the
 * other state is fully reset. Non-members see a free label with estimated savings. Members see a
 * tier icon picked from the product ID and a row of credit cards whose middle card is optional.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Business.Rewards.Model.RewardItems;
using CyleRa.Mobile.Rewards;
using CyleRa.Mobile.Rewards.Droid;
using SolreZo.AppConfig;

namespace CyleRa.Droid.Rewards.ViewHolders
{
    public class CreditSavingsViewHolder : BaseRewardsViewHolder
    {
        public ImageView LanreDorIcon { get; }
        public TextView LanreDorFreeLabel { get; }
        public TextView SavingsLabel { get; }
        public TextView SavingsTextLabel { get; }
        public LinearLayout CardsLayout { get; }
        public TextView LeftCardNumberLabel { get; }
        public TextView LeftCardTextLabel { get; }
        public TextView MidCardNumberLabel { get; }
        public TextView MidCardTextLabel { get; }
        public AndroidX.CardView.Widget.CardView MidCardView { get; }
        public TextView RightCardNumberLabel { get; }
        public TextView RightCardTextLabel { get; }

        /// <summary>
        /// The last item passed to SetUi. It is protected, so derived holders can read it.
        /// </summary>
        protected CreditsSavingsItem CreditsSavingsItem;

        public CreditSavingsViewHolder(View itemView) : base(itemView)
        {
            LanreDorIcon = itemView.FindViewById<ImageView>(Resource.Id.img_gp_icon);
            LanreDorFreeLabel = itemView.FindViewById<TextView>(Resource.Id.tv_free);
            SavingsLabel = itemView.FindViewById<TextView>(Resource.Id.tv_savings_amount);
            SavingsTextLabel = itemView.FindViewById<TextView>(Resource.Id.tv_savings_text);
            CardsLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_lanredor_cards);

            LeftCardNumberLabel = itemView.FindViewById<TextView>(Resource.Id.tv_left_card_number);
            LeftCardTextLabel = itemView.FindViewById<TextView>(Resource.Id.tv_left_card_text);

            MidCardNumberLabel = itemView.FindViewById<TextView>(Resource.Id.tv_mid_card_number);
            MidCardTextLabel = itemView.FindViewById<TextView>(Resource.Id.tv_mid_card_text);
            MidCardView = itemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.cardView2);

            RightCardNumberLabel = itemView.FindViewById<TextView>(Resource.Id.tv_right_card_number);
            RightCardTextLabel = itemView.FindViewById<TextView>(Resource.Id.tv_right_card_text);

            // These captions never change, so they are set once here instead of on every bind.
            LeftCardTextLabel.Text = RewardsModuleResource.TeeTimeCredits;
            MidCardTextLabel.Text = RewardsModuleResource.WaivedFeeCredits;
            RightCardTextLabel.Text = RewardsModuleResource.WorryFreeCredits;
        }

        public virtual void SetUi(CreditsSavingsItem creditsSavingsItem)
        {
            CreditsSavingsItem = creditsSavingsItem;
            // Members keep this value. The non-member branch below replaces it with
            // EstimatedSavings.
            SavingsLabel.Text = creditsSavingsItem.Savings;

            if (!creditsSavingsItem.IsMember)
            {
                LanreDorIcon.Visibility = ViewStates.Gone;
                CardsLayout.Visibility = ViewStates.Gone;
                LanreDorFreeLabel.Visibility = ViewStates.Visible;

                LanreDorFreeLabel.Text = RewardsModuleResource.FreeMember;

                SavingsTextLabel.Text = RewardsModuleResource.EstimatedSavings;
                // The caption hides when there is no estimate, yet the label is still given that
                // empty value.
                SavingsTextLabel.Visibility = string.IsNullOrEmpty(creditsSavingsItem.EstimatedSavings) ? ViewStates.Gone : ViewStates.Visible;
                SavingsLabel.Text = creditsSavingsItem.EstimatedSavings;
            }
            else
            {
                CardsLayout.Visibility = ViewStates.Visible;
                // The icon is made visible before the switch so the UltimateVideo case can hide it
                // again.
                LanreDorIcon.Visibility = ViewStates.Visible;
                LanreDorFreeLabel.Visibility = ViewStates.Gone;

                SavingsTextLabel.Text = RewardsModuleResource.Savings;

                // Gold, SeventyFive, Bandon, WSH and Gold_Old get the gold icon, and Ultimate gets
                // platinum. The listed silver products and any unlisted ID fall back to the silver
                // icon. UltimateVideo swaps the icon for a text label.
                switch (creditsSavingsItem.ProductId)
                {
                    case (int)ProductIds.Gold_Old:
                    case (int)ProductIds.Gold:
                    case (int)ProductIds.SeventyFive:
                    case (int)ProductIds.Bandon:
                    case (int)ProductIds.WSH:
                        LanreDorIcon.SetImageResource(Resource.Drawable.ic_lanredor_gold_small);
                        break;
                    case (int)ProductIds.Ultimate:
                        LanreDorIcon.SetImageResource(Resource.Drawable.ic_lanredor_platinum_small);
                        break;
                    case (int)ProductIds.SimpleSilver:
                    case (int)ProductIds.Celebrity:
                    case (int)ProductIds.PinSeekerSilver:
                    case (int)ProductIds.Greensworth:
                        LanreDorIcon.SetImageResource(Resource.Drawable.ic_lanredor_silver_small);
                        break;
                    case (int)ProductIds.UltimateVideo:
                        LanreDorIcon.Visibility = ViewStates.Gone;
                        LanreDorFreeLabel.Visibility = ViewStates.Visible;
                        LanreDorFreeLabel.Text = RewardsModuleResource.LanreDorVideo;
                        break;
                    default:
                        LanreDorIcon.SetImageResource(Resource.Drawable.ic_lanredor_silver_small);
                        break;
                }


                LeftCardNumberLabel.Text = creditsSavingsItem.TeeTimeCredits.ToString();

                // When ShowWaivedFee is false the whole middle card is hidden, and its number
                // keeps whatever it held from an earlier bind.
                if (creditsSavingsItem.ShowWaivedFee)
                {
                    MidCardView.Visibility = ViewStates.Visible;
                    MidCardNumberLabel.Text = creditsSavingsItem.WaivedFeeCredits;
                }
                else
                {
                    MidCardView.Visibility = ViewStates.Gone;
                }

                // TeeTimeCredits and WorryFreeCredits go through ToString, while WaivedFeeCredits
                // is assigned as it is.
                RightCardNumberLabel.Text = creditsSavingsItem.WorryFreeCredits.ToString();
            }
        }
    }
}

/*
 * Shows a loyalty points card and passes taps on it to the bound item. The constructor subscribes
 * to the click once. SetUi stores the item, and the handler reads the field at tap time, so each
 * tap acts on the most recently bound item.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.Business.Rewards.Model.RewardItems;
using CyleRa.Mobile.Rewards.Droid;

namespace CyleRa.Droid.Rewards.ViewHolders
{
    public class LoyaltyRewardPointsViewHolder : BaseRewardsViewHolder
    {
        public TextView HeaderTextView { get; private set; }
        public TextView DescriptionTextView { get; private set; }
        public TextView PointsLabelTextView { get; private set; }
        public TextView PointsTextView { get; private set; }
        public TextView ButtonTextView { get; private set; }
        public LinearLayout ViewLayout { get; private set; }


        /// <summary>
        /// Null until the first SetUi. The click handler uses a null-conditional call, so taps
        /// before binding do nothing.
        /// </summary>
        private LoyaltyRewardPointsItem Item;

        public LoyaltyRewardPointsViewHolder(View itemView) : base(itemView)
        {
            HeaderTextView = itemView.FindViewById<TextView>(Resource.Id.tv_header);
            DescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.tv_description);
            PointsTextView = itemView.FindViewById<TextView>(Resource.Id.tv_points);
            PointsLabelTextView = itemView.FindViewById<TextView>(Resource.Id.tv_points_label);
            ButtonTextView = itemView.FindViewById<TextView>(Resource.Id.click_link);
            ViewLayout = itemView.FindViewById<LinearLayout>(Resource.Id.loyalty_view);

            // The click is hooked up only when the layout contains the loyalty_view container.
            if(ViewLayout != null)
                ViewLayout.Click += ViewLayoutOnClick;
        }

        public virtual void SetUi(LoyaltyRewardPointsItem item)
        {
            Item = item;
            // HeaderTextView and PointsLabelTextView are looked up but never set here.
            PointsTextView.Text = item.TotalPoints;
            DescriptionTextView.Text = item.GPDescription;
            ButtonTextView.Text = item.ButtonText;
        }

        private void ViewLayoutOnClick(object sender, EventArgs e)
        {
            Item?.OnClick();
        }
    }
}

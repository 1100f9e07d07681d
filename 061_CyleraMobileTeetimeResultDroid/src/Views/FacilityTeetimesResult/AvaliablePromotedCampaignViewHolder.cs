/*
 * Shows one available promoted-campaign button row. Its title text is refreshed on every bind,
 * while the click handler and a blinking alpha animation are attached only on the holder's first
 * bind, guarded by isInitialized. Clicks go through the item field, so they reach whichever
 * campaign was bound most recently.
 */
using System;
using Android.Widget;
using Android.Animation;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    /// <summary>
    /// Viewholder for a Available promo campaign.
    /// </summary>
    public class AvaliablePromotedCampaignViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        protected bool isInitialized;
        protected FacilityPromotedCampaignsButton item;
        protected RelativeLayout Layout => ItemView?.FindViewById<RelativeLayout>(Resource.Id.avaliable_promoted_campaign_relativelayout);
        protected TextView Title => ItemView?.FindViewById<TextView>(Resource.Id.avaliable_promoted_campaign_title_textview);

        public AvaliablePromotedCampaignViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void SetUi(FacilityPromotedCampaignsButton item)
        {
            this.item = item;
            Title.Text = item.PromoAvailableViewTitle;
            // A recycled holder is bound many times, and without this guard each bind would add
            // another Click handler.
            if(!isInitialized)
            {
                isInitialized = true;
                Layout.Click += OnClicked;
                AnimateBackground();
            }
        }

        protected virtual void AnimateBackground()
        {
            // Alpha steps 1, 0.2, 1 three times across 2000 ms, so the row pulses three times.
            ObjectAnimator.OfFloat(ItemView, "alpha", 1f, 0.2f, 1f, 0.2f, 1f, 0.2f, 1f)
                          .SetDuration(2000).Start();
        }

        protected virtual void OnClicked(object sender, EventArgs e)
        {
            item?.PromotedCampaignAvailableClicked();
        }
    }
}

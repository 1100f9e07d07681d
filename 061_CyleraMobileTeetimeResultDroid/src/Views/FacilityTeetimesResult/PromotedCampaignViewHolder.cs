/*
 * Binds a FacilityPromotedCampaign to a promo card. The card shows applicability, stackability,
 * title, description, and valid dates and times. It also shows optional blackout dates rendered
 * from HTML, and a savings line only for LanreDor-only campaigns. Each view property looks up its
 * view with FindViewById on every access instead of caching it. The click handler is attached to
 * the card layout once per holder and forwards to whichever item was bound last.
 */
using System;
using Android.Widget;
using Android.Views;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;
using Android.Graphics.Drawables;
using Android.Content;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    /// <summary>
    /// Viewholder for a promo campaign.
    /// </summary>
    public class PromotedCampaignViewHolder : BaseResultViewHolder
    {
        protected FacilityPromotedCampaign item;
        protected bool isInitialized;


        protected TextView PcSpplicableForTextView => ItemView?.FindViewById<TextView>(Resource.Id.pc_applicable_for_textView);
        protected TextView PcBlackoutDatesTextView => ItemView?.FindViewById<TextView>(Resource.Id.pc_blackout_dates_textView);
        protected TextView PcStackableMessageTextView => ItemView?.FindViewById<TextView>(Resource.Id.pc_stackable_message_textView);
        protected TextView PcTitleTextview => ItemView?.FindViewById<TextView>(Resource.Id.pc_title_textview);
        protected TextView PcDescriptionTextview => ItemView?.FindViewById<TextView>(Resource.Id.pc_description_textview);
        protected TextView PcValidDatesHeaderTextView => ItemView?.FindViewById<TextView>(Resource.Id.pc_valid_dates_header_textView);
        protected TextView PcValidDatesTextView => ItemView?.FindViewById<TextView>(Resource.Id.pc_valid_dates_textView);
        protected TextView PcGPSavingsTextView => ItemView?.FindViewById<TextView>(Resource.Id.pc_gp_savings_textView);
        protected TextView PcValidTimesHeaderTextView => ItemView?.FindViewById<TextView>(Resource.Id.pc_valid_times_header_textView);
        protected TextView PcValidTimesTextView => ItemView?.FindViewById<TextView>(Resource.Id.pc_valid_times_textView);
        protected LinearLayout PcLinearLayout => ItemView?.FindViewById<LinearLayout>(Resource.Id.pc_linearlayout);
        protected ImageView PcImageView => ItemView?.FindViewById<ImageView>(Resource.Id.pc_icon_imageView);

        public PromotedCampaignViewHolder(View itemView) : base(itemView, Resource.Id.selectable)
        {
        }


        /// <summary>
        /// Reads the item field at click time, so a recycled holder reports the campaign it
        /// currently shows; with no item bound, nothing happens.
        /// </summary>
        protected virtual void OnClicked(object sender, EventArgs e)
        {
            item?.ItemClick();
        }

        public virtual void SetUi(FacilityPromotedCampaign item, Context context)
        {
            this.item = item;

            // The guard keeps a recycled holder from stacking one more Click handler on each bind.
            if(!isInitialized)
            {
                isInitialized = true;
                PcLinearLayout.Click += OnClicked;
            }

            PcSpplicableForTextView.Text = item.ApplicableForMessage;

            // Null, empty or whitespace-only HTML hides the blackout dates line.
            var hasDatesToShow = !string.IsNullOrWhiteSpace(item.BlackOutDatesHtml);
            PcBlackoutDatesTextView.Visibility = hasDatesToShow ? ViewStates.Visible : ViewStates.Gone;
            // A null or blank message hides the stackable line, but the text is assigned either
            // way.
            PcStackableMessageTextView.Visibility = string.IsNullOrWhiteSpace(item.IsNotStackableMessage) ? ViewStates.Gone : ViewStates.Visible;
            PcStackableMessageTextView.Text = item.IsNotStackableMessage;
            PcTitleTextview.Text = item.PromoCodeTitle;
            PcDescriptionTextview.Text = item.PromoDescripton;

            PcValidDatesTextView.Text = item.ValidDates;
            PcValidDatesHeaderTextView.Text = item.ValidDatesHeader; 

            PcValidTimesTextView.Text = item.ValidTimes;
            PcValidTimesHeaderTextView.Text = item.ValidTimesHeader;

            // The HTML is converted only when there is something to show; a hidden view keeps
            // whatever text it had before.
            if (hasDatesToShow)
            {
                PcBlackoutDatesTextView.TextFormatted = Utils.UiUtils.FromHtml(item.BlackOutDatesHtml);
            }
            // The savings text comes from the configuration provider in the service locator and
            // becomes null if the locator returns no provider. It is set on every bind but shown
            // only for LanreDor-only campaigns.
            PcGPSavingsTextView.Text = Services.IoC.ServiceLocator.Get<TeetimesResult.Providers.IConfigurationProvider>()?.GPSavingsText;
            PcGPSavingsTextView.Visibility = item.IsLanreDorOnly ? ViewStates.Visible : ViewStates.Gone;
            // The background and icon switch together between the LanreDor styling and the hot
            // deal styling.
            PcLinearLayout.SetBackgroundResource(item.IsLanreDorOnly ? Resource.Drawable.shape_gp_deal_round_corners : Resource.Drawable.shape_hot_deals_round_corners);
            // The icon is resolved against the supplied context, which therefore must not be null.
            PcImageView.SetImageDrawable(context.GetDrawable(item.IsLanreDorOnly ? Resource.Drawable.ic_peacock_gp_blue : Resource.Drawable.ic_filter_hotdeal_midium));
        }


    }
}

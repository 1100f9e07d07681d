/*
 * Binds a facility item to a recycled list row: it loads two images by URL with FFImageLoading
 * into the background and overlay views, and passes taps on the overlay to the item. The click
 * handler is attached once per holder, while the item field is replaced on each bind, so that
 * single handler always acts on the most recently bound item.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Work;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using System;

namespace Cylera.Smart.Play.Droid.CheckIn.Adapter
{
    public class CheckInLearnMoreFacilityViewHolder : RecyclerView.ViewHolder
    {
        protected ImageView backGroundImageView;
        protected ImageView overlayImageView;
        protected LearnMoreFacilityItem item;
        protected EventHandler clickEventHandler;

        public CheckInLearnMoreFacilityViewHolder(View itemView)
           : base(itemView)
        {
            backGroundImageView = itemView.FindViewById<ImageView>(Resource.Id.background_imageView);
            overlayImageView = itemView.FindViewById<ImageView>(Resource.Id.overlay_imageView);
        }

        public virtual void SetUi(LearnMoreFacilityItem item)
        {
            this.item = item;

            ImageService.Instance.LoadUrl(item.FacilityImageUrl).Into(backGroundImageView);
            ImageService.Instance.LoadUrl(item.OverlayImageUrl).Into(overlayImageView);

            overlayImageView.Clickable = true;

            // The null check keeps a reused holder from subscribing again on each rebind; without
            // it, one tap would call OnClick once for every earlier bind.
            if(clickEventHandler == null)
            {
                clickEventHandler = OverlayImageViewClicked;
                overlayImageView.Click += clickEventHandler;
            }
        }

        /// <summary>
        /// Reads the item field at tap time, so after a rebind it acts on the new item, and it does
        /// nothing when that item is marked presentation only.
        /// </summary>
        protected void OverlayImageViewClicked(object sender, EventArgs e)
        {
            // if presentation only no action is done
            if (!item.PresentationOnly)
            {
                (item)?.OnClick();
            }
        }
    }
}

/*
 * Binds the handicap tile to a card whose image is loaded from a URL and sized from the configured
 * width and height in dips. Each SetUI hides the card, stores the item's Click as Action, starts
 * an FFImageLoading load, then shows the card flat with the image fitted. Taps on the image invoke
 * whatever Action holds at that moment. Dispose detaches the tap handler before the base disposal.
 */
namespace CyleRa.Compete.Droid.Features.Competitions
{
    using System;
    using Android.Views;
    using Android.Widget;
    using AndroidX.CardView.Widget;
    using AndroidX.RecyclerView.Widget;
    using FFImageLoading;
    using CyleRa.Compete.Competitions.ViewModels;
    using CyleRa.Compete.Droid.Util;

    public class CompetitionsTileViewHolder : RecyclerView.ViewHolder
    {
        public CardView AdView => this.ItemView.FindViewById<CardView>(Resource.Id.AdView);

        public ImageView CardImage => this.ItemView.FindViewById<ImageView>(Resource.Id.CardImage);

        /// <summary>
        /// Replaced on every SetUI, so a recycled holder runs the newest item's callback.
        /// </summary>
        public Action Action { get; set; }

        public CompetitionsTileViewHolder(View itemView) : base(itemView)
        {
            this.CardImage.Click += this.ItemViewClick;
            this.AdView.Visibility = ViewStates.Gone;
            this.CardImage.Visibility = ViewStates.Gone;
        }

        protected void ItemViewClick(object sender, EventArgs e)
        {
            this.Action?.Invoke();
        }

        public void SetUI(CompetitionUSGAHandicapItem item)
        {
            AdView.Visibility = ViewStates.Gone;
            CardImage.Visibility = ViewStates.Gone;
            
            // A null item or null config throws here or on the next line, before the card is
            // shown.
            this.Action = item.Click;

            // Loads on every bind; unlike the host tile holder, no last-URL check skips repeat
            // loads.
            FFImageLoading.ImageService.Instance.LoadUrl(item.USGAHandicapConfig.Url).Into(CardImage);
            AdView.Visibility = ViewStates.Visible;
            CardImage.Visibility = ViewStates.Visible;
            AdView.Elevation = 0;
            CardImage.SetScaleType(ImageView.ScaleType.FitCenter);

            // Config sizes are in dips and are converted to pixels for the layout parameters.
            CardImage.LayoutParameters.Width = GraphicsUtil.DipToPx(item.USGAHandicapConfig.Width);
            CardImage.LayoutParameters.Height = GraphicsUtil.DipToPx(item.USGAHandicapConfig.Height);
            
            CardImage.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Failures while detaching are swallowed so that base.Dispose still runs.
                this.CardImage.Click -= this.ItemViewClick;
            }
            catch { }
            base.Dispose(disposing);
        }
    }
}

/*
 * Shows one competition tile image inside a card and runs the bound item's Click action when the
 * image is tapped. SetUi hides the card when the item has no URL. Otherwise it shows the card and
 * starts an image load. The load is skipped when the URL matches LastLoadedURL, which is set only
 * after a load completes, so rebinding the same item does not reload it. The click handler reads
 * the stored item at tap time, so it always follows the latest bind.
 */
namespace CyleRa.Compete.Droid.Features.Competitions
{
    using System;
    using Android.Views;
    using Android.Widget;
    using AndroidX.CardView.Widget;
    using AndroidX.RecyclerView.Widget;
    using CyleRa.Compete.Competitions.ViewModels;
    using CyleRa.Compete.Droid.Util;

    public class CompetitionHomeHostCompItemViewHolder : RecyclerView.ViewHolder
    {
        public CompetitionHomeHostCompItemViewHolder(View itemView)
            : base(itemView)
        {
            // Attached once per holder; because the handler reads this.item rather than a captured
            // item, recycling the holder needs no re-subscription.
            this.CardImage.Click += this.ActionBtnClick;
            // Both views stay hidden until SetUi finds a usable URL.
            this.AdView.Visibility = ViewStates.Gone;
            this.CardImage.Visibility = ViewStates.Gone;
        }

        private CompetitionHomeHostCompItem item;

        /// <summary>
        /// Each access runs FindViewById again; nothing is cached.
        /// </summary>
        public CardView AdView => this.ItemView.FindViewById<CardView>(Resource.Id.AdView);

        public ImageView CardImage => this.ItemView.FindViewById<ImageView>(Resource.Id.CardImage);

        /// <summary>
        /// Empty means nothing has been loaded, so the first bind with any URL will load.
        /// </summary>
        protected string LastLoadedURL { get; set; } = string.Empty;

        protected virtual void ActionBtnClick(object sender, EventArgs e)
        {
            this.item?.Click?.Invoke();
        }

        public void SetUi(CompetitionHomeHostCompItem item)
        {
            this.item = item;
            // A null item, null config, or blank URL all take this branch.
            if (string.IsNullOrWhiteSpace(item?.HostCompTileConfig?.Url))
            {
                AdView.Visibility = ViewStates.Gone;
                CardImage.Visibility = ViewStates.Gone;
                // Clearing the key means a later bind with a URL loads again instead of being
                // skipped.
                LastLoadedURL = string.Empty;
            }
            else
            {
                // Returning early leaves the visibility from the earlier bind, which was already
                // set to visible.
                if (LastLoadedURL.Equals(item.HostCompTileConfig.Url))
                {
                    return;
                }
                // Downloads off the UI thread and applies the bitmap back on it. On failure the key is not stored, so the
                // next bind tries again, while the tile is still made visible.
                var url = item.HostCompTileConfig.Url;
                // Locals pin this bind's URL and view; the first lambda compares the holder's
                // current item with that URL.
                var image = CardImage;
                UrlUtil.LoadImageBitmapInto(image, url, () => this.item?.HostCompTileConfig?.Url == url, () =>
                {
                    image.Invalidate();
                    LastLoadedURL = url;
                });

                AdView.Visibility = ViewStates.Visible;
                CardImage.Visibility = ViewStates.Visible;
            }
        }
    }
}

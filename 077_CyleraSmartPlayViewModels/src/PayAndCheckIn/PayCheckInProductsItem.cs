/*
 * Groups a list of products under a title, with optional sponsor data and remove and tracking
 * callbacks.
 */
using System;
using System.Collections.Generic;

namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInProductsItem : PayCheckInTitleAndSubtitleItem
    {
        /// <summary>
        /// Follows SponsorUrl: a null, empty or whitespace-only URL hides the sponsor, and any
        /// other text shows it.
        /// </summary>
        public bool ShowSponsor => !string.IsNullOrWhiteSpace(SponsorUrl);

        public string SponsorUrl { get; set; }

        public string Price { get; set; }

        public List<PayCheckInProductItem> Products { get; set; }

        internal Action RemoveAction { get; set; }

        internal Action TrackAction { get; set; }

        public virtual void OnRemoveClick()
        {
            RemoveAction?.Invoke();
        }

        public virtual void OnTrackSponsor()
        {
            TrackAction?.Invoke();
        }
    }
}

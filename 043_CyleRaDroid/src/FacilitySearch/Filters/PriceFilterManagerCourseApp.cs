/*
 * Keeps a price range filter on a two-thumb slider from 0 to 100, where a stored maximum of 0
 * means no upper limit. The constructor finds the slider and builds the thumb handler once.
 * Initialize sets the slider bounds, puts the thumbs at the stored prices and attaches that same
 * handler again. Moving a thumb updates minPrice and maxPrice and the label, and ApplyFilters
 * copies both to FilterProvider. The top stop of 100 and a stored 0 are treated as the same "no
 * limit" state in both directions.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimesResult.Providers;
using IO.Taltenix.Widget;

namespace CyleRa.Droid.FacilitySearch.Filters
{
    class PriceFilterManagerCourseApp : BaseFilterManager
    {
        public const int MinPrice = 0;
        public const int MaxPrice = 100;

        protected TextView label;
        protected MultiSlider seekbar;

        protected string CurrencySymbol => ConfigProvider?.CurrencySymbol;
        protected int minPrice;
        protected int maxPrice;
        protected EventHandler<MultiSlider.ThumbPosChangeEventArgs> mOnThumbPosChange;

        public PriceFilterManagerCourseApp(View view) : base(view)
        {
            seekbar = view.FindViewById<MultiSlider>(Resource.Id.seekbar);
            SliderStyles.SetPrimaryStyle(seekbar, true);
            // The handler reads both thumbs. A right thumb at the top stop is kept as 0, so thumbs
            // at 20 and 100 give minPrice 20 and maxPrice 0.
            mOnThumbPosChange += (sender, e) =>
            {
                var min = seekbar.GetThumb(0).Value;
                var max = seekbar.GetThumb(1).Value;
                minPrice = min;
                maxPrice = max == MaxPrice ? 0 : max;
                RefreshLabel();
            };
        }
        public override void ApplyFilters()
        {
            FilterProvider.MinPrice = minPrice;
            FilterProvider.MaxPrice = maxPrice;
        }

        public override void Initialize(bool registerEvent = true)
        {
            label = view.FindViewById<TextView>(Resource.Id.priceLabel);
            seekbar.SetMin(MinPrice);
            seekbar.SetMax(MaxPrice);
            seekbar.StepsThumbsApart = 3;

            minPrice = FilterProvider.MinPrice;
            // A stored max of 0 means no limit and stays 0; the thumb is put back at the top stop
            // (100).
            maxPrice = FilterProvider.MaxPrice;

            // Un-subscribe to avoid leak memory
            seekbar.mOnThumbPosChange -= mOnThumbPosChange;
            // The thumbs are placed while the handler is detached, and the label is then refreshed
            // directly.
            seekbar.GetThumb(0).SetValue(minPrice);
            seekbar.GetThumb(1).SetValue(maxPrice == 0 ? MaxPrice : maxPrice);

            // The same delegate instance is removed and then added, so repeated Initialize calls
            // leave one subscription on the slider.
            seekbar.mOnThumbPosChange += mOnThumbPosChange;
            RefreshLabel();
        }

        public static string GetStringValue(int minPrice, int maxPrice, string currencySymbol)
        {
            // Worked values with "$": (10, 0) turns into max 100 and gives "$10 - $100+", while
            // (10, 60) gives "$10 - $60". A null symbol adds nothing to the text.
            maxPrice = maxPrice == 0 ? MaxPrice : maxPrice;
            var maxPriceText = maxPrice >= MaxPrice ? "100+" : $"{maxPrice}";
            return $"{currencySymbol}{minPrice} - {currencySymbol}{maxPriceText}";
        }

        private void RefreshLabel()
        {
            // The label is built from the thumb positions, not the fields, so a thumb at 100 shows
            // "100+" even though maxPrice holds 0.
            var min = seekbar.GetThumb(0).Value;
            var max = seekbar.GetThumb(1).Value;
            label.Text = GetStringValue(min, max, CurrencySymbol);
        }

        public override void Reset()
        {
            // Both bounds are reset in the provider only; the slider and the local fields are left
            // unchanged.
            FilterProvider.Reset(SettingsFilterType.MaxPrice);
            FilterProvider.Reset(SettingsFilterType.MinPrice);
        }
    }
}

/*
 * Edits a price range with a two-thumb slider that runs from 0 to 100, where the top position
 * means no upper limit, stored as a maximum of 0. Initialize places the thumbs from the provider.
 * The thumb handler keeps minPrice and maxPrice and refreshes the label, and ApplyFilters writes
 * both prices to the provider. Reset restores both prices to their defaults.
 */
using System;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimesResult.Providers;
using IO.Taltenix.Widget;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    class PriceFilterManager : BaseFilterManager
    {
        protected string CurrencySymbol => ConfigProvider?.CurrencySymbol;
        protected TextView label;
        protected MultiSlider seekbar;
        protected int minPrice;
        protected int maxPrice;
        protected EventHandler<MultiSlider.ThumbPosChangeEventArgs> mOnThumbPosChange;


        /// <summary>
        /// The slider is found in the constructor because the handler below reads its thumbs.
        /// </summary>
        public PriceFilterManager(View view):base(view)
        {
            seekbar = view.FindViewById<MultiSlider>(Resource.Id.price_bar);
            mOnThumbPosChange += (object sender, MultiSlider.ThumbPosChangeEventArgs e) =>
            {
                var t1 = seekbar.GetThumb(0).Value;
                var t2 = seekbar.GetThumb(1).Value;

                minPrice = t1;
                // A right thumb at 100 is stored as 0, meaning unlimited; for example, thumbs at
                // 20 and 100 give minPrice 20 and maxPrice 0.
                maxPrice = t2 == 100 ? 0 : t2;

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
            label = view.FindViewById<TextView>(Resource.Id.filter_price);

            seekbar.SetMin(0);
            seekbar.SetMax(100);
            // Keeps the two thumbs at least 3 steps apart.
            seekbar.StepsThumbsApart = 3;

            minPrice = FilterProvider.MinPrice;
            // Stored 0 (unlimited) stays 0 and puts the right thumb at the far end.
            maxPrice = FilterProvider.MaxPrice;

            // The handler is removed while the thumbs are placed, so setting them does not
            // overwrite minPrice and maxPrice. It is removed before being added again, which keeps
            // a single copy across repeated Initialize calls.
            seekbar.mOnThumbPosChange -= mOnThumbPosChange;
            seekbar.GetThumb(0).SetValue(minPrice);
            seekbar.GetThumb(1).SetValue(maxPrice == 0 ? 100 : maxPrice);          
            seekbar.mOnThumbPosChange += mOnThumbPosChange;

            RefreshLabel();
        }

        /// <summary>
        /// Both 0 and values of 100 or more show as "100+". For example, 20 and 0 with the symbol S
        /// give "S20 - S100+".
        /// </summary>
        public static string GetStringValue(int minPrice, int maxPrice, string currencySymbol)
        {
            maxPrice = maxPrice == 0 ? 100 : maxPrice;
            var parsedMaxPrice = maxPrice >= 100 ? "100+" : string.Format("{0}", maxPrice);
            return string.Format("{0}{1} - {2}{3}", currencySymbol, minPrice, currencySymbol, parsedMaxPrice);
        }

        private void RefreshLabel()
        {
            // The label is built from the thumb positions, not from the stored prices, so it also
            // shows the correct text when the slider is at the top.
            var min = seekbar.GetThumb(0).Value;
            var max = seekbar.GetThumb(1).Value;

            label.Text = GetStringValue(min, max, CurrencySymbol);
        }

        public override void Reset()
        {
            FilterProvider.Reset(SettingsFilterType.MinPrice);
            FilterProvider.Reset(SettingsFilterType.MaxPrice);
        }
    }
}

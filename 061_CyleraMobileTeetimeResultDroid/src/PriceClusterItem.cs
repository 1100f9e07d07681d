/*
 * Holds one map marker's data for the cluster manager: position, title, snippet, a list index and
 * a price split into whole and fractional parts. Price builds the marker text, placing the
 * currency symbol before or after the amount and raising the decimal part with
 * TopAlignSuperscriptSpan.
 */
using Android.Gms.Maps.Model;
using Android.Text;
using Com.Google.Maps.Android.Clustering;
using Java.Lang;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public class PriceClusterItem : Object, IClusterItem
    {
        /// <summary>
        /// Country currency symbol
        /// </summary>
        public string CurrencySymbol
        {
            get;
            set;
        }

        /// <summary>
        /// Whether the currency symbol appears before or after the text
        /// </summary>
        public bool IsSymbolOrientedToRight
        {
            get;
            set;
        }

        public decimal MinPriceMainCurrencyValue
        {
            get;
            set;
        }

        public double MinPriceFractionalCurrencyValue
        {
            get;
            set;
        }

        public bool IsHotDeal
        {
            get;
            set;
        }

        public LatLng Position
        {
            get;
            set;
        }

        public string Snippet
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Position of the item in the results list; PriceRenderer keys its markers by this value.
        /// </summary>
        public int Index
        {
            get;
            set;
        }


        /// <summary>
        /// This is the text that will be displayed in the map marker.
        /// It adds the currency symbol, based on the user's selected country.
        /// </summary>
        public SpannableStringBuilder Price
        {
            get
            {
                var value = MinPriceMainCurrencyValue;
                var cents = MinPriceFractionalCurrencyValue;
                var currencySymbol = CurrencySymbol;
                var SymbolOrientedToRight = IsSymbolOrientedToRight;

                // A fractional part below 1 drops the decimals entirely, so 25 with 0 cents shows
                // as $25 with no span.
                if (cents < 1)
                {
                    return new SpannableStringBuilder(SymbolOrientedToRight ? $"{value}{currencySymbol}" : $"{currencySymbol}{value}");
                }

                // Values under 10 get a leading zero, so 25 with 5 cents becomes 25.05.
                string fChange = cents < 10 ? $"0{cents}" : $"{cents}";
                string text = $"{value}.{fChange}";

                // The span covers the last three characters of the amount, the point and two
                // digits, shifted by the symbol's length when it leads: $25.05 gives offset 3 and
                // end 6, while 25.05 with a trailing symbol gives offset 2 and end 5.
                var offset = SymbolOrientedToRight ? text.Length - 3 : text.Length + currencySymbol.Length - 3;
                var length = SymbolOrientedToRight ? text.Length : text.Length + currencySymbol.Length;

                text = SymbolOrientedToRight ? (text + currencySymbol) : (currencySymbol + text);

                var formatted = new SpannableStringBuilder(text);
                formatted.SetSpan(new TopAlignSuperscriptSpan(0.25f), offset, length, SpanTypes.ExclusiveExclusive);

                return formatted;
            }
        }

        public PriceClusterItem()
        {
        }
    }
}

/*
 * Serializable price record with a numeric value, many preformatted string renderings, currency
 * details and a culture. Each member has a camelCase wire name.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Service.Model
{
    [DataContract]
    public class ProductPrice
    {
        [DataMember(Name = "culture")]
        public string Culture { get; set; }

        [DataMember(Name = "currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// This is the only numeric member. The formatted strings below are plain settable strings
        /// that are not derived from Value here, so they can disagree with it if set separately.
        /// </summary>
        [DataMember(Name = "value")]
        public double Value { get; set; }

        [DataMember(Name = "integerValue")]
        public string IntegerValue { get; set; }

        [DataMember(Name = "decimalValue")]
        public string DecimalValue { get; set; }

        [DataMember(Name = "roundedFormattedValue")]
        public string RoundedFormattedValue { get; set; }

        [DataMember(Name = "roundedFormattedValue2")]
        public string RoundedFormattedValue2 { get; set; }

        [DataMember(Name = "roundedSuperScriptFormattedValue")]
        public string RoundedSuperScriptFormattedValue { get; set; }

        /// <summary>
        /// CustomerProductOffer.FormattedProductPrice returns this string unchanged.
        /// </summary>
        [DataMember(Name = "formattedValue")]
        public string FormattedValue { get; set; }

        [DataMember(Name = "formattedValue2")]
        public string FormattedValue2 { get; set; }

        [DataMember(Name = "superScriptFormattedValue")]
        public string SuperScriptFormattedValue { get; set; }

        [DataMember(Name = "superScriptFormattedValueWithCurrency")]
        public string SuperScriptFormattedValueWithCurrency { get; set; }

        [DataMember(Name = "isoCurrencySymbol")]
        public string IsoCurrencySymbol { get; set; }

        [DataMember(Name = "valueFormatted")]
        public string ValueFormatted { get; set; }

        [DataMember(Name = "currencySymbol")]
        public string CurrencySymbol { get; set; }

        [DataMember(Name = "showCurrencyCode")]
        public bool ShowCurrencyCode { get; set; }
    }
}

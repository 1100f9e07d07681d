/*
 * Data contract holding one price in several pre-rendered forms, alongside its numeric Value,
 * culture, currency code and symbols. Every formatted variant arrives as a plain string. Nothing
 * here computes them or checks them against Value, so they agree only if the sender kept them in
 * step.
 */
using System.Runtime.Serialization;

namespace CyleRa.Business.Membership.Service
{
    [DataContract]
    public class ProductPrice
    {
        [DataMember(Name = "culture")]
        public string Culture { get; set; }

        [DataMember(Name = "currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// The only numeric member; every other amount field is a string.
        /// </summary>
        [DataMember(Name = "value")]
        public double Value { get; set; }

        /// <summary>
        /// Held as a string rather than a number, so deserialization does no parsing.
        /// </summary>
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
        /// Returned by CustomerProductOffer.FormattedProductPrice.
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

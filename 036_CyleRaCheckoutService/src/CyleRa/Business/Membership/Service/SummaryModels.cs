/*
 * Data contracts for asking the membership service which product to offer a customer, and for
 * reading the offer back. A CustomerProductOfferRequest carries customer and facility ids plus a
 * CustomerProductOfferTeeTimeInvoice snapshot of the booking's prices. The reply,
 * CustomerProductOffer, holds product ids, URLs, savings figures and a nested ProductPrice. Only
 * members marked DataMember are serialized, so the computed Formatted properties on the offer are
 * local helpers built from the serialized fields.
 */
namespace CyleRa.Business.Membership.Service
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// These members have no Name, so serialized element names match the property names exactly,
    /// unlike the camelCase names on CustomerProductOffer.
    /// </summary>
    [DataContract]
    public class CustomerProductOfferRequest
    {
        [DataMember]
        public string CustomerEmail { get; set; }
        [DataMember]
        public string CustomerId { get; set; }
        [DataMember]
        public bool IsCustomerGuest { get; set; }
        [DataMember]
        public bool IsTradeOnly { get; set; }
        [DataMember]
        public int FacilityId { get; set; }
        [DataMember]
        public int ProductTypeId { get; set; }
        /// <summary>
        /// Nested snapshot of the booking's pricing, sent along with the customer data.
        /// </summary>
        [DataMember]
        public CustomerProductOfferTeeTimeInvoice TeeTimeInvoice { get; set; }


    }
    /// <summary>
    /// The amount owed is split three ways: due at the course, due online, and the total due.
    /// </summary>
    [DataContract]
    public class CustomerProductOfferTeeTimeInvoice
    {

        [DataMember]
        public CyleRa.Checkout.Model.Invoice.ItemSummaryPrice DueAtCourse { get; set; }
        [DataMember]
        public CyleRa.Checkout.Model.Invoice.ItemSummaryPrice DueOnline { get; set; }
        [DataMember]
        public CyleRa.Checkout.Model.Invoice.ItemSummaryPrice TotalDue { get; set; }
        [DataMember]
        public int PlayerCount { get; set; }
        [DataMember]
        public int HoleCount { get; set; }
        [DataMember]
        public string CurrencyCode { get; set; }
        [DataMember]
        public string TeeTimeRateId { get; set; }
        [DataMember]
        public bool IsReservationRestricted { get; set; }
        [DataMember]
        public IList<CyleRa.Checkout.Model.Invoice.ProductEarlyAccessCollection> ReservationProductAccessCollection { get; set; }
        /// <summary>
        /// Pricing before discounts, sent next to the discounted Pricing below so the service
        /// receives both figures.
        /// </summary>
        [DataMember]
        public CyleRa.Checkout.Model.Invoice.Price PreDiscountPricing { get; set; }
        [DataMember]
        public CyleRa.Checkout.Model.Invoice.Price Pricing { get; set; }
        [DataMember]
        public bool IsTransactionFeeWaived { get; set; }
        [DataMember]
        public CyleRa.Checkout.Model.Invoice.Discount[] DiscountsApplied { get; set; }
    }

    /// <summary>
    /// Reply contract with explicit camelCase element names. A property can be renamed freely, but
    /// changing a Name stops it matching the payload.
    /// </summary>
    [DataContract]
    public class CustomerProductOffer
    {
        [DataMember(Name = "productId")]
        public int ProductId { get; set; }
        [DataMember(Name = "productPriceId")]
        public int ProductPriceId { get; set; }
        [DataMember(Name = "productName")]
        public string ProductName { get; set; }
        [DataMember(Name = "interstitialVersion")]
        public string InterstitialVersion { get; set; }
        /// <summary>
        /// Held as a double and converted to decimal only when FormattedSavingsEstimate is read.
        /// </summary>
        [DataMember(Name = "lanreDorSavingEstimates")]
        public double LanreDorSavingEstimates { get; set; }
        [DataMember(Name = "productPrice")]
        public ProductPrice ProductPrice { get; set; }
        /// <summary>
        /// Typed as object, so no fixed shape is imposed on this field.
        /// </summary>
        [DataMember(Name = "productLandingPageMarkupName")]
        public object ProductLandingPageMarkupName { get; set; }
        [DataMember(Name = "instantSavings")]
        public decimal InstantSavings { get; set; }
        [DataMember(Name = "instantSavingsRounded")]
        public decimal InstantSavingsRounded { get; set; }
        [DataMember(Name = "sideCartPromoCode")]
        public string SideCartPromoCode { get; set; }
        /// <summary>
        /// The wire name is sideCartPromoCodes even though the property is called
        /// RestrictedPromoCodes; match by the Name when reading payloads.
        /// </summary>
        [DataMember(Name = "sideCartPromoCodes")]
        public IList<string> RestrictedPromoCodes { get; set; }
        /// <summary>
        /// Arrives as a string rather than a bool, so callers must compare or parse it themselves.
        /// </summary>
        [DataMember(Name = "canPurchaseSubscription")]
        public string CanPurchaseSubscription { get; set; }
        [DataMember(Name = "sideCartUrl")]
        public string SideCartUrl { get; set; }
        [DataMember(Name = "interstitialUrl")]
        public string InterstitialUrl { get; set; }
        /// <summary>
        /// When true, PresentVipPopUpIfNeeded in MembershipPopUpPresenterService returns without
        /// showing the pop-up.
        /// </summary>
        [DataMember(Name = "isInterstitialDisabled")]
        public bool IsInterstitialDisabled { get; set; }

      


        /// <summary>
        /// Not serialized. It reads through ProductPrice, so ProductPrice must be set or the getter
        /// throws NullReferenceException.
        /// </summary>
        public string FormattedProductPrice => ProductPrice.FormattedValue;

        /// <summary>
        /// Converts the double estimate to decimal before formatting; Convert.ToDecimal throws
        /// OverflowException for NaN, infinities or values outside decimal's range.
        /// </summary>
        public string FormattedSavingsEstimate => 
            CyleRa.Checkout.Service.CheckoutUiUtil.FormatMoney(Convert.ToDecimal(LanreDorSavingEstimates));
        /// <summary>
        /// Formats the rounded figure, not InstantSavings; the value is already decimal, so the
        /// conversion changes nothing.
        /// </summary>
        public string FormattedInstantSavings => 
            CyleRa.Checkout.Service.CheckoutUiUtil.FormatMoney(Convert.ToDecimal(InstantSavingsRounded));
    }

    /// <summary>
    /// Price as the service sends it, with many preformatted string variants; Value is the only
    /// numeric member, and it is a double.
    /// </summary>
    [DataContract]
    public class ProductPrice
    {
        [DataMember(Name = "culture")]
        public string Culture { get; set; }
        [DataMember(Name = "currencyCode")]
        public string CurrencyCode { get; set; }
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

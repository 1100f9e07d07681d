/*
 * Data contracts for a customer's purchased products, exchanged through a data-contract
 * serializer. CustomerProducts holds one purchase with its ids, dates and status flags, and nests
 * the full Product and its RenewalProductPrice. A Product carries lists of Benefit, each with
 * BenefitMatrix rows and BenefitSetting entries, and a list of PriceList. Each PriceList and
 * RenewalProductPrice points to a Subscription, and its SubscriptionType sits one level deeper.
 * Every member sets its DataMember Name to the same text as the property, so renaming a property
 * in C# leaves the wire name unchanged. The classes hold no logic, so every value arrives exactly
 * as deserialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.OrderProduct
{
    /// <summary>
    /// Under DataContract only members marked DataMember are read or written, so a new property
    /// added without the attribute never reaches the wire.
    /// </summary>
    [DataContract]
    public class CustomerProducts
    {
        /// <summary>
        /// Typed as object, so the serializer keeps whatever value the payload gives instead of
        /// parsing a date; callers must check the runtime type before use, and the same holds for
        /// MemberSinceDate and Policy.
        /// </summary>
        [DataMember(Name = "AnniversaryDate")]
        public object AnniversaryDate { get; set; }
        [DataMember(Name = "CustomerSubscriptionID")]
        public int CustomerSubscriptionID { get; set; }
        /// <summary>
        /// DateTime members are not nullable, so a member missing from the payload stays at
        /// default(DateTime), which is DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "CutoffDate")]
        public DateTime CutoffDate { get; set; }
        [DataMember(Name = "ExpirationDate")]
        public DateTime ExpirationDate { get; set; }
        [DataMember(Name = "IsAutomaticRenewal")]
        public bool IsAutomaticRenewal { get; set; }
        [DataMember(Name = "IsExpired")]
        public bool IsExpired { get; set; }
        [DataMember(Name = "MemberSinceDate")]
        public object MemberSinceDate { get; set; }
        [DataMember(Name = "Policy")]
        public object Policy { get; set; }
        /// <summary>
        /// The nested Product has its own ProductID, separate from the one below; nothing here
        /// keeps the two in step.
        /// </summary>
        [DataMember(Name = "Product")]
        public Product Product { get; set; }
        [DataMember(Name = "ProductID")]
        public int ProductID { get; set; }
        [DataMember(Name = "PurchaseDate")]
        public DateTime PurchaseDate { get; set; }
        [DataMember(Name = "PurchaseID")]
        public int PurchaseID { get; set; }
        /// <summary>
        /// RenewalProductPrice and RenewalProductPriceID are likewise set independently of each
        /// other.
        /// </summary>
        [DataMember(Name = "RenewalProductPrice")]
        public RenewalProductPrice RenewalProductPrice { get; set; }
        [DataMember(Name = "RenewalProductPriceID")]
        public int RenewalProductPriceID { get; set; }
        [DataMember(Name = "StartDate")]
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Status is a raw int, with no enum or range check applied here.
        /// </summary>
        [DataMember(Name = "Status")]
        public int Status { get; set; }
    }
    
    /// <summary>
    /// FlatAmount and PercentAmount are doubles, so any amount taken from here carries binary
    /// floating-point rounding, unlike the decimal totals in FeaturedProductsOrder.
    /// </summary>
    [DataContract]
    public class BenefitMatrix
    {
        [DataMember(Name = "DisplayTemplate")]
        public string DisplayTemplate { get; set; }
        [DataMember(Name = "DomainTypeID")]
        public int DomainTypeID { get; set; }
        [DataMember(Name = "EndDaysOut")]
        public int EndDaysOut { get; set; }
        [DataMember(Name = "FlatAmount")]
        public double FlatAmount { get; set; }
        [DataMember(Name = "PercentAmount")]
        public double PercentAmount { get; set; }
        [DataMember(Name = "StartDaysOut")]
        public int StartDaysOut { get; set; }
    }
    
    [DataContract]
    public class BenefitSetting
    {
        [DataMember(Name = "BenefitID")]
        public int BenefitID { get; set; }
        [DataMember(Name = "BenefitTypeID")]
        public int BenefitTypeID { get; set; }
        [DataMember(Name = "FacilityGroupID")]
        public int FacilityGroupID { get; set; }
        /// <summary>
        /// Nullable, so an absent or null value stays distinct from zero.
        /// </summary>
        [DataMember(Name = "Value")]
        public int? Value { get; set; }
    }
    
    [DataContract]
    public class Benefit
    {
        [DataMember(Name = "BenefitID")]
        public int BenefitID { get; set; }
        /// <summary>
        /// These lists stay null when the payload omits them, so a caller iterating them needs a
        /// null check first.
        /// </summary>
        [DataMember(Name = "BenefitMatrix")]
        public IList<BenefitMatrix> BenefitMatrix { get; set; }
        [DataMember(Name = "BenefitSettings")]
        public IList<BenefitSetting> BenefitSettings { get; set; }
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }
    }
    
    [DataContract]
    public class SubscriptionType
    {
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }
        [DataMember(Name = "Name")]
        public string Name { get; set; }
        [DataMember(Name = "RenewalReminderPeriod")]
        public int RenewalReminderPeriod { get; set; }
        [DataMember(Name = "SubscriptionTypeID")]
        public int SubscriptionTypeID { get; set; }
    }
    
    [DataContract]
    public class Subscription
    {
        [DataMember(Name = "Duration")]
        public int Duration { get; set; }
        /// <summary>
        /// EndDate and StartDate are object-typed, like the date members of CustomerProducts, and
        /// need a runtime type check before use.
        /// </summary>
        [DataMember(Name = "EndDate")]
        public object EndDate { get; set; }
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }
        [DataMember(Name = "StartDate")]
        public object StartDate { get; set; }
        [DataMember(Name = "SubscriptionID")]
        public int SubscriptionID { get; set; }
        [DataMember(Name = "SubscriptionType")]
        public SubscriptionType SubscriptionType { get; set; }
    }
    
    /// <summary>
    /// Has the same members and wire names as RenewalProductPrice, yet the two are separate types,
    /// so converting one into the other means copying each property.
    /// </summary>
    [DataContract]
    public class PriceList
    {
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }
        [DataMember(Name = "IsTaxIncluded")]
        public bool IsTaxIncluded { get; set; }
        [DataMember(Name = "Price")]
        public double Price { get; set; }
        [DataMember(Name = "PricingAttributes")]
        public object PricingAttributes { get; set; }
        [DataMember(Name = "ProductID")]
        public int ProductID { get; set; }
        [DataMember(Name = "ProductPriceID")]
        public int ProductPriceID { get; set; }
        [DataMember(Name = "RenewalProductPricingID")]
        public int RenewalProductPricingID { get; set; }
        [DataMember(Name = "Subscription")]
        public Subscription Subscription { get; set; }
    }
    
    [DataContract]
    public class Product
    {
        /// <summary>
        /// Benefits and PriceList stay null when the payload omits them.
        /// </summary>
        [DataMember(Name = "Benefits")]
        public IList<Benefit> Benefits { get; set; }
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "PriceList")]
        public IList<PriceList> PriceList { get; set; }
        [DataMember(Name = "ProductAttributes")]
        public object ProductAttributes { get; set; }
        [DataMember(Name = "ProductID")]
        public int ProductID { get; set; }
        [DataMember(Name = "ProductIsActive")]
        public bool ProductIsActive { get; set; }
        [DataMember(Name = "ProductName")]
        public string ProductName { get; set; }
        [DataMember(Name = "ProductTypeID")]
        public int ProductTypeID { get; set; }
        [DataMember(Name = "ProductTypeIsActive")]
        public bool ProductTypeIsActive { get; set; }
        [DataMember(Name = "TaxClassification")]
        public string TaxClassification { get; set; }
    }
    
    /// <summary>
    /// Same shape as PriceList; in this document it is used as
    /// CustomerProducts.RenewalProductPrice.
    /// </summary>
    [DataContract]
    public class RenewalProductPrice
    {
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }
        [DataMember(Name = "IsTaxIncluded")]
        public bool IsTaxIncluded { get; set; }
        [DataMember(Name = "Price")]
        public double Price { get; set; }
        [DataMember(Name = "PricingAttributes")]
        public object PricingAttributes { get; set; }
        [DataMember(Name = "ProductID")]
        public int ProductID { get; set; }
        [DataMember(Name = "ProductPriceID")]
        public int ProductPriceID { get; set; }
        [DataMember(Name = "RenewalProductPricingID")]
        public int RenewalProductPricingID { get; set; }
        [DataMember(Name = "Subscription")]
        public Subscription Subscription { get; set; }
    }
}

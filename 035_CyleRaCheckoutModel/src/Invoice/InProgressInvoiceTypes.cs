/*
 * Defines the data contracts for an invoice as it is priced during checkout: order-level payment
 * options and sub-invoices, per-item and summary amounts, and product access lists with benefits,
 * prices and subscriptions. It also defines Newtonsoft.Json converters for enum-like values. Most
 * types are plain property bags marked for DataContract serialization, with wire names fixed by
 * DataMember Name. ItemSummaryPrice keeps its item list private, so callers read fees through
 * GreensFeeItem, TransactionFeeItem and TrueFees, which search and sort that list. The converters
 * translate between exact JSON strings and CurrencyCode, Key, Description and Name values, and
 * they throw on anything they do not map. The one exception is a currency read, which falls back
 * to null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;
using Newtonsoft.Json;
using CyleRa.Checkout.Model.Pay;


namespace CyleRa.Checkout.Model.Invoice
{
   /// <summary>
   /// Holds priced items plus a summary. The item list is private but still a data member, so
   /// deserialization fills it while code outside reads it only through the key lookups and the
   /// sorted fee list below.
   /// </summary>
   [DataContract]
    public class ItemSummaryPrice
    {
        /// <summary>
        /// DataContract serialization reads and writes this through the attribute regardless of
        /// visibility. It is null when the payload omits it, and every accessor below uses a
        /// null-conditional read.
        /// </summary>
        [DataMember]
        private IList<ItemPrice> Items { get; set; }

        [DataMember]
        public SummaryPrice Summary { get; set; }

        /// <summary>
        /// Returns the first item whose Key is exactly GRNFEE. It returns null when there is no
        /// such item or when the list is null or empty.
        /// </summary>
        public ItemPrice GreensFeeItem => GetItem(GREEN_FEE_KEY);

        public ItemPrice TransactionFeeItem => GetItem(TRANSACTION_FEE_KEY);

        /// <summary>
        /// Both keys are matched with ordinal, case-sensitive string equality in GetItem and in the
        /// comparator, so "trnfee" matches neither.
        /// </summary>
        public const string TRANSACTION_FEE_KEY = "TRNFEE";
        public const string GREEN_FEE_KEY = "GRNFEE";

        /// <summary>
        /// A single shared static instance; the comparator holds no state, so it can serve every
        /// sort.
        /// </summary>
        public static IComparer<string> NaturalFeeKeyComparator = new NaturalFeeComparator();

        /// <summary>
        /// Puts TRANSACTION_FEE_KEY ahead of every other key and orders the rest ordinally, so
        /// uppercase letters sort before lowercase. Example: keys "b", "TRNFEE", "A" sort as
        /// "TRNFEE", "A", "b", because 'A' (65) precedes 'b' (98).
        /// </summary>
        private class NaturalFeeComparator : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                // x is checked first, so whenever x is the transaction fee key the result is -1
                // without looking at y.
                if (TRANSACTION_FEE_KEY == x) return -1;
                if (TRANSACTION_FEE_KEY == y) return  1;
                return string.Compare(x, y, StringComparison.Ordinal);
            }
        }
        
        /// <summary>
        /// Keeps only items typed as fees, with the transaction fee first and then ordinal key
        /// order. It yields null, not an empty list, when Items is null. Each read builds a new
        /// list, and because OrderBy is stable, items with equal keys keep their input order.
        /// </summary>
        public IList<ItemPrice> TrueFees =>Items?.Where(i=>i.Type==InvoiceFeeType.Fee)
                                              .OrderBy(i=>i.Key,NaturalFeeKeyComparator)
                                              .ToList();
        
        /// <summary>
        /// Linear scan that returns the first match, so when keys are duplicated the later entries
        /// are never returned.
        /// </summary>
        private ItemPrice GetItem(string key)
        {
            // This is a lifted comparison: a null Items gives null > 0, which is false. Null and
            // empty lists therefore both fall through to the null return.
            if (Items?.Count > 0)
            {
                foreach (var i in Items)
                {
                    if (key == i.Key)
                    {
                        return i;
                    }
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Common base for order item details; ReferenceId is the only member the derived details
    /// share.
    /// </summary>
    [DataContract]
    public class BaseOrderInvoiceItemDetail
    {
        [DataMember]
        public string ReferenceId { get; set; }
    }

    /// <summary>
    /// Product line detail. Its preset __type string uses the Name:#Namespace form that
    /// DataContract JSON uses as a type hint, so each serialized instance names its concrete
    /// contract.
    /// </summary>
    [DataContract]
    public class ProductOrderInvoiceItemDetail : BaseOrderInvoiceItemDetail
    {

        [DataMember]
        public int ProductPriceId { get; set; }

        [DataMember(Name = "__type")] public string Type { get; set; } = "ProductOrderInvoiceItemDetail:#CyleRa.API.Contracts.DataContracts.Order.Items";
    }

    /// <summary>
    /// Tee time line detail, carrying the same kind of preset __type string. Nullable members stay
    /// null when the payload omits them, while PlayerCount and the flags default to 0 and false.
    /// </summary>
    public class TeeTimeOrderInvoiceItemDetail : BaseOrderInvoiceItemDetail
    {
        [DataMember(Name = "__type")] public string Type { get; set; }
            = "TeeTimeOrderInvoiceItemDetail:#CyleRa.API.Contracts.DataContracts.Order.Items";

        [DataMember]
        public long TeeTimeRateId { get; set; }

        [DataMember]
        public int? PrimaryReservationId { get; set; }

        [DataMember]
        public int? RoundsToHold { get; set; }

        [DataMember]
        public int? FacilityId { get; set; }

        [DataMember]
        public int PlayerCount { get; set; }

        [DataMember]
        public bool IsTeeTimeVerified { get; set; }

        [DataMember]
        public string BookingCustomerEmail { get; set; }

        [DataMember]
        public bool IsPlayerRulesExtended { get; set; }

        [DataMember]
        public bool IsTransactionOpened { get; set; }
        
        [DataMember]
        public RateOverride PriceOverride { get; set; }
        
        [DataMember]
        public List<CreditType> CreditsToApply { get; set; }
    }

    /// <summary>
    /// Top-level invoice for an order: payment options per channel, promo code results, and tee
    /// time and product sub-invoices. Any of these may be null.
    /// </summary>
    [DataContract]
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class OrderInvoice
    {
        [DataMember(Name = "PaymentType")]
        public ChannelPaymentType[] PaymentType { get; set; }

        [DataMember(Name = "ProductInvoice")]
        public ProductInvoice ProductInvoice { get; set; }

        [DataMember(Name = "PromoCodeResults")]
        public PromoCodeResult[] PromoCodeResults { get; set; }

        [DataMember(Name = "TeeTimeInvoice")]
        public TeeTimeInvoice TeeTimeInvoice { get; set; }

        /// <summary>
        /// Prints array lengths and sub-invoice presence. A null array prints as blanks padded to
        /// width 3, so two payment channels and no promo results show "PaymentType: 2   |
        /// PromoCodeResults:    |".
        /// </summary>
        public override string ToString()
        {
            return
                $"OrderInvoice -> PaymentType: {PaymentType?.Length,-3} | PromoCodeResults: {PromoCodeResults?.Length,-3} | TeeTimeInvoice: {TeeTimeInvoice != null} | ProductInvoice: {ProductInvoice != null} ";
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute, where nq drops the surrounding quotes in the
        /// debugger view.
        /// </summary>
        private string DebuggerDisplay => ToString();
    }

    /// <summary>
    /// Payment options offered for one channel in one currency.
    /// </summary>
    [DataContract]
    public class ChannelPaymentType
    {
        [DataMember(Name = "ChannelID")]
        public long ChannelId { get; set; }

        [DataMember(Name = "CurrencyCode")]
        public CurrencyCode CurrencyCode { get; set; }

        [DataMember(Name = "PaymentTypes")]
        public PaymentTypePaymentType[] PaymentTypes { get; set; }

        [DataMember(Name = "TextFormat")]
        public string TextFormat { get; set; }
    }

    [DataContract]
    public class PaymentTypePaymentType
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "PaymentTypeId")]
        public long PaymentTypeId { get; set; }
        /// <summary>
        /// Narrows the wire id to int and then casts it to the enum. Nothing checks that the result
        /// is a defined PaymentType member, and the value is recomputed on each read.
        /// IgnoreDataMember keeps it out of serialized output.
        /// </summary>
        [IgnoreDataMember]
        public PaymentType PaymentType => (PaymentType)(int)PaymentTypeId;
    }

    /// <summary>
    /// DiscountType is kept as the raw numeric code from the payload and is not mapped to an enum
    /// here.
    /// </summary>
    [DataContract]
    public class DiscountsApplied
    {
        [DataMember(Name = "Amount")]
        public TotalReservationPrice Amount { get; set; }

        [DataMember(Name = "DiscountName")]
        public string DiscountName { get; set; }

        [DataMember(Name = "DiscountType")]
        public long DiscountType { get; set; }
    }

    /// <summary>
    /// An amount with its currency. Value is a double, so sums of these values can carry binary
    /// rounding.
    /// </summary>
    [DataContract]
    public class TotalReservationPrice
    {
        [DataMember(Name = "CurrencyCode")]
        public CurrencyCode CurrencyCode { get; set; }

        [DataMember(Name = "Value")]
        public double Value { get; set; }
    }

    /// <summary>
    /// Items payable at the course, together with their summed amounts.
    /// </summary>
    [DataContract]
    public class DueAtCourse
    {
        [DataMember(Name = "Items")]
        public Item[] Items { get; set; }

        [DataMember(Name = "Summary")]
        public Summary Summary { get; set; }
    }

    /// <summary>
    /// Per-item price breakdown. Discount and SalesTax are declared as long while Original,
    /// SubTotal and Total are double. Type is a raw numeric code.
    /// </summary>
    [DataContract]
    public class Item
    {
        [DataMember(Name = "Discount")]
        public long Discount { get; set; }

        [DataMember(Name = "Original")]
        public double Original { get; set; }

        [DataMember(Name = "SalesTax")]
        public long SalesTax { get; set; }

        [DataMember(Name = "SubTotal")]
        public double SubTotal { get; set; }

        [DataMember(Name = "Total")]
        public double Total { get; set; }

        [DataMember(Name = "DisplayText")]
        public string DisplayText { get; set; }

        [DataMember(Name = "IsTaxIncluded")]
        public bool IsTaxIncluded { get; set; }

        [DataMember(Name = "Key")]
        public string Key { get; set; }

        [DataMember(Name = "Type")]
        public long Type { get; set; }
    }

    /// <summary>
    /// Same amount fields as Item, without the per-item text, key, tax flag or type.
    /// </summary>
    [DataContract]
    public class Summary
    {
        [DataMember(Name = "Discount")]
        public long Discount { get; set; }

        [DataMember(Name = "Original")]
        public double Original { get; set; }

        [DataMember(Name = "SalesTax")]
        public long SalesTax { get; set; }

        [DataMember(Name = "SubTotal")]
        public double SubTotal { get; set; }

        [DataMember(Name = "Total")]
        public double Total { get; set; }
    }

    /// <summary>
    /// Reservation totals. DueAtCourse, DueOnline and TotalDue are each paired with an EItem that
    /// holds tee time details and its own total.
    /// </summary>
    [DataContract]
    public class Pricing
    {
        [DataMember(Name = "DueAtCourse")]
        public TotalReservationPrice DueAtCourse { get; set; }

        [DataMember(Name = "DueAtCourseItem")]
        public EItem DueAtCourseItem { get; set; }

        [DataMember(Name = "DueOnline")]
        public TotalReservationPrice DueOnline { get; set; }

        [DataMember(Name = "DueOnlineItem")]
        public EItem DueOnlineItem { get; set; }

        [DataMember(Name = "GreensFees")]
        public TotalReservationPrice GreensFees { get; set; }

        [DataMember(Name = "Ipo")]
        public TotalReservationPrice Ipo { get; set; }

        [DataMember(Name = "MarketRate")]
        public TotalReservationPrice MarketRate { get; set; }

        [DataMember(Name = "SalesTaxTotal")]
        public TotalReservationPrice SalesTaxTotal { get; set; }

        [DataMember(Name = "TaxesAndFees")]
        public TotalReservationPrice TaxesAndFees { get; set; }

        [DataMember(Name = "TotalDue")]
        public TotalReservationPrice TotalDue { get; set; }

        [DataMember(Name = "TotalDueItem")]
        public EItem TotalDueItem { get; set; }

        [DataMember(Name = "TransactionFeesTotal")]
        public TotalReservationPrice TransactionFeesTotal { get; set; }
    }

    /// <summary>
    /// A total with the tee time detail lines that accompany it.
    /// </summary>
    [DataContract]
    public class EItem
    {
        [DataMember(Name = "Details")]
        public TeeTimeOrderInvoiceItemDetail[] Details { get; set; }

        [DataMember(Name = "Total")]
        public TotalReservationPrice Total { get; set; }
    }

    /// <summary>
    /// A product with its benefits and price options. ProductAttributes is typed as object, so its
    /// runtime shape depends on the payload and on the serializer.
    /// </summary>
    [DataContract]
    public class ProductAccessList
    {
        [DataMember(Name = "Benefits")]
        public Benefit[] Benefits { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "PriceList")]
        public PriceList[] PriceList { get; set; }

        [DataMember(Name = "ProductAttributes")]
        public object ProductAttributes { get; set; }

        [DataMember(Name = "ProductID")]
        public long ProductId { get; set; }

        [DataMember(Name = "ProductIsActive")]
        public bool ProductIsActive { get; set; }

        [DataMember(Name = "ProductName")]
        public string ProductName { get; set; }

        [DataMember(Name = "ProductTypeID")]
        public long ProductTypeId { get; set; }

        [DataMember(Name = "ProductTypeIsActive")]
        public bool ProductTypeIsActive { get; set; }

        [DataMember(Name = "TaxClassification")]
        public string TaxClassification { get; set; }
    }

    /// <summary>
    /// One benefit with its rule matrix and per-facility-group settings.
    /// </summary>
    [DataContract]
    public class Benefit
    {
        [DataMember(Name = "BenefitID")]
        public long BenefitId { get; set; }

        [DataMember(Name = "BenefitMatrix")]
        public BenefitMatrix[] BenefitMatrix { get; set; }

        [DataMember(Name = "BenefitSettings")]
        public BenefitSetting[] BenefitSettings { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Holds StartDaysOut, EndDaysOut and flat and percent amounts. No code here combines or
    /// applies them.
    /// </summary>
    [DataContract]
    public class BenefitMatrix
    {
        [DataMember(Name = "DisplayTemplate")]
        public string DisplayTemplate { get; set; }

        [DataMember(Name = "DomainTypeID")]
        public long DomainTypeId { get; set; }

        [DataMember(Name = "EndDaysOut")]
        public long EndDaysOut { get; set; }

        [DataMember(Name = "FlatAmount")]
        public double FlatAmount { get; set; }

        [DataMember(Name = "PercentAmount")]
        public double PercentAmount { get; set; }

        [DataMember(Name = "StartDaysOut")]
        public long StartDaysOut { get; set; }
    }

    /// <summary>
    /// Value is nullable, so a missing value stays null rather than becoming 0.
    /// </summary>
    [DataContract]
    public class BenefitSetting
    {
        [DataMember(Name = "BenefitID")]
        public long BenefitId { get; set; }

        [DataMember(Name = "BenefitTypeID")]
        public long BenefitTypeId { get; set; }

        [DataMember(Name = "FacilityGroupID")]
        public long FacilityGroupId { get; set; }

        [DataMember(Name = "Value")]
        public long? Value { get; set; }
    }

    /// <summary>
    /// One price option for a product, optionally tied to a subscription.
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
        public long ProductId { get; set; }

        [DataMember(Name = "ProductPriceID")]
        public long ProductPriceId { get; set; }

        [DataMember(Name = "RenewalProductPricingID")]
        public long RenewalProductPricingId { get; set; }

        [DataMember(Name = "Subscription")]
        public Subscription Subscription { get; set; }
    }

    /// <summary>
    /// StartDate and EndDate stay raw strings; they are not parsed or format-checked here.
    /// </summary>
    [DataContract]
    public class Subscription
    {
        [DataMember(Name = "Duration")]
        public long Duration { get; set; }

        [DataMember(Name = "EndDate")]
        public string EndDate { get; set; }

        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "StartDate")]
        public string StartDate { get; set; }

        [DataMember(Name = "SubscriptionID")]
        public long SubscriptionId { get; set; }

        [DataMember(Name = "SubscriptionType")]
        public SubscriptionType SubscriptionType { get; set; }
    }

    /// <summary>
    /// Description and Name are enum-typed. DescriptionConverter and NameConverter below translate
    /// their JSON strings when Newtonsoft.Json applies those converters.
    /// </summary>
    [DataContract]
    public class SubscriptionType
    {
        [DataMember(Name = "Description")]
        public Description Description { get; set; }

        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "Name")]
        public Name Name { get; set; }

        [DataMember(Name = "RenewalReminderPeriod")]
        public long RenewalReminderPeriod { get; set; }

        [DataMember(Name = "SubscriptionTypeID")]
        public long SubscriptionTypeId { get; set; }
    }

    /// <summary>
    /// Reads currency strings leniently but writes only USD.
    /// </summary>
    public class CurrencyCodeConverter : JsonConverter
    {
        /// <summary>
        /// Accepts both the enum and its nullable form, so one converter covers both property
        /// shapes.
        /// </summary>
        public override bool CanConvert(Type t) => t == typeof(CurrencyCode) || t == typeof(CurrencyCode?);

        /// <summary>
        /// A null token gives null. Any other token is read as a string and parsed, and an
        /// unrecognized string also yields null instead of throwing.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            var value = serializer.Deserialize<string>(reader);
            TryParse(value, out var currencyCode);
            return currencyCode;
        }

        /// <summary>
        /// The parse is case-insensitive, so "usd" and "USD" both succeed, and Enum.TryParse also
        /// accepts numeric strings. On failure the out value is null and the method returns false.
        /// </summary>
        public static bool TryParse(string value, out CurrencyCode? currencyCode)
        {
            var success = Enum.TryParse(value, true, out CurrencyCode res);
            currencyCode = success ? res : (CurrencyCode?)null;
            return success;
        }

        /// <summary>
        /// Null writes a JSON null, USD writes "USD", and every other currency throws.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                serializer.Serialize(writer, null);
                return;
            }

            var value = (CurrencyCode)untypedValue;
            if (value == CurrencyCode.USD)
            {
                serializer.Serialize(writer, "USD");
                return;
            }

            throw new Exception("Cannot marshal type CurrencyCode");
        }

        /// <summary>
        /// Stateless, so this one shared instance can be reused for every conversion.
        /// </summary>
        public static readonly CurrencyCodeConverter Singleton = new CurrencyCodeConverter();
    }

    /// <summary>
    /// Maps the exact, case-sensitive strings GreensFee, SalesTax and TransactionFee to Key values
    /// and back. Anything else throws in either direction, so a new Key member needs a case in both
    /// switches.
    /// </summary>
    internal class KeyConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(Key) || t == typeof(Key?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            var value = serializer.Deserialize<string>(reader);
            switch (value)
            {
                case "GreensFee":
                    return Key.GreensFee;
                case "SalesTax":
                    return Key.SalesTax;
                case "TransactionFee":
                    return Key.TransactionFee;
            }

            throw new Exception("Cannot unmarshal type Key");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                serializer.Serialize(writer, null);
                return;
            }

            var value = (Key)untypedValue;
            switch (value)
            {
                case Key.GreensFee:
                    serializer.Serialize(writer, "GreensFee");
                    return;
                case Key.SalesTax:
                    serializer.Serialize(writer, "SalesTax");
                    return;
                case Key.TransactionFee:
                    serializer.Serialize(writer, "TransactionFee");
                    return;
            }

            throw new Exception("Cannot marshal type Key");
        }

        public static readonly KeyConverter Singleton = new KeyConverter();
    }

    /// <summary>
    /// The wire strings contain spaces where the member names do not: "Annual Subscription" reads
    /// as AnnualSubscription and "Date Range" as DateRange, and writes reverse the mapping.
    /// </summary>
    internal class DescriptionConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(Description) || t == typeof(Description?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            var value = serializer.Deserialize<string>(reader);
            switch (value)
            {
                case "Annual Subscription":
                    return Description.AnnualSubscription;
                case "Daily":
                    return Description.Daily;
                case "Date Range":
                    return Description.DateRange;
                case "Monthly":
                    return Description.Monthly;
                case "Weekly":
                    return Description.Weekly;
            }

            // Unlike a currency read, an unknown description fails the whole deserialization.
            throw new Exception("Cannot unmarshal type Description");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                serializer.Serialize(writer, null);
                return;
            }

            var value = (Description)untypedValue;
            switch (value)
            {
                case Description.AnnualSubscription:
                    serializer.Serialize(writer, "Annual Subscription");
                    return;
                case Description.Daily:
                    serializer.Serialize(writer, "Daily");
                    return;
                case Description.DateRange:
                    serializer.Serialize(writer, "Date Range");
                    return;
                case Description.Monthly:
                    serializer.Serialize(writer, "Monthly");
                    return;
                case Description.Weekly:
                    serializer.Serialize(writer, "Weekly");
                    return;
            }

            throw new Exception("Cannot marshal type Description");
        }

        public static readonly DescriptionConverter Singleton = new DescriptionConverter();
    }

    /// <summary>
    /// Follows the DescriptionConverter pattern for the five Name values, whose wire strings equal
    /// the member names. Matching is case-sensitive, so "day" throws.
    /// </summary>
    internal class NameConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(Name) || t == typeof(Name?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            var value = serializer.Deserialize<string>(reader);
            switch (value)
            {
                case "Day":
                    return Name.Day;
                case "Month":
                    return Name.Month;
                case "Range":
                    return Name.Range;
                case "Week":
                    return Name.Week;
                case "Year":
                    return Name.Year;
            }

            throw new Exception("Cannot unmarshal type Name");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                serializer.Serialize(writer, null);
                return;
            }

            var value = (Name)untypedValue;
            switch (value)
            {
                case Name.Day:
                    serializer.Serialize(writer, "Day");
                    return;
                case Name.Month:
                    serializer.Serialize(writer, "Month");
                    return;
                case Name.Range:
                    serializer.Serialize(writer, "Range");
                    return;
                case Name.Week:
                    serializer.Serialize(writer, "Week");
                    return;
                case Name.Year:
                    serializer.Serialize(writer, "Year");
                    return;
            }

            throw new Exception("Cannot marshal type Name");
        }

        public static readonly NameConverter Singleton = new NameConverter();
    }
}

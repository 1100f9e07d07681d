/*
 * Data contracts for a product purchase invoice. ProductInvoice holds decimal totals, an array of
 * ProductInvoiceItem lines, and original and discounted PriceDetail snapshots. Each item lists its
 * DiscountItem entries, and nothing here computes or checks how these totals relate to each other.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
	[DataContract]
	public class ProductInvoice
	{
		[DataMember]
		public decimal AdditionalTax { get; set; }

		[DataMember]
		public string CurrencyCode { get; set; }

		[DataMember]
		public decimal Subtotal { get; set; }

		[DataMember]
		public decimal TotalDue { get; set; }

        [DataMember]
        public ProductInvoiceItem[] Items { get; set; }

		[DataMember]
		public PriceDetail OriginalPrice { get; set; }

		[DataMember]
		public PriceDetail DiscountedPrice { get; set; }
	}

    [DataContract]
    public class PriceDetail
    {
        [DataMember]
        public decimal AdditionalTax { get; set; }

        [DataMember]
        public decimal Subtotal { get; set; }

        [DataMember]
        public decimal TotalDue { get; set; }
    }

    [DataContract]
    public class ProductInvoiceItem
    {
        [DataMember]
        public int ProductPricingId { get; set; }

        /// <summary>
        /// Item and discount amounts are float, while the invoice and PriceDetail totals are
        /// decimal, so moving values between them passes through binary floating point.
        /// </summary>
        [DataMember]
        public float Subtotal { get; set; }

        [DataMember]
        public float AdditionalTax { get; set; }

        [DataMember]
        public float TotalDue { get; set; }

        [DataMember]
        public DiscountItem[] Discounts { get; set; }
    }

    [DataContract]
    public class DiscountItem
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public float DiscountAmount { get; set; }

        [DataMember]
        public float RunningAmount { get; set; }

        [DataMember]
        public float Amount { get; set; }

        /// <summary>
        /// Reading this property raises an obsolete warning that points to AmountType, but it still
        /// carries DataMember and so is still serialized.
        /// </summary>
        [DataMember]
        [System.Obsolete("Use `AmountType` instead")]
        public int DiscountType { get; set; }

        [DataMember]
        public AmountType AmountType { get; set; }
    }
}

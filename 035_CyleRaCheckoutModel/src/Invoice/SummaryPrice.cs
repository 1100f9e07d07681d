/*
 * Five decimal amounts summarizing a price: original, discount, subtotal, sales tax and total.
 * Nothing here computes or checks how they relate; they are kept as set.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
	[DataContract]
	public class SummaryPrice
	{
		[DataMember]
		public decimal Discount { get; set; }

		[DataMember]
		public decimal Original { get; set; }

		[DataMember]
		public decimal SalesTax { get; set; }

		[DataMember]
		public decimal SubTotal { get; set; }

		[DataMember]
		public decimal Total { get; set; }
	}
}

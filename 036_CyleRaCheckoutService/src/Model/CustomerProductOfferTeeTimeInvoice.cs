/*
 * Serializable tee-time price summary for offer requests: amounts due at the course, due online
 * and in total, plus player and hole counts.
 */
using CyleRa.Checkout.Model.Invoice;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Service.Model
{
	[DataContract]
	public class CustomerProductOfferTeeTimeInvoice
	{
		[DataMember]
		public ItemSummaryPrice DueAtCourse { get; set; }
		[DataMember]
		public ItemSummaryPrice DueOnline { get; set; }
		[DataMember]
		public ItemSummaryPrice TotalDue { get; set; }
        [DataMember]
        public int PlayerCount { get; set; }
        [DataMember]
        public int HoleCount { get; set; }
	}
}

/*
 * Pairs a partner with its override invoice; the Invoice shortcut isn't serialized and is null
 * when OverrodeInvoice is null.
 */
using System.Runtime.Serialization;

using CyleRa.Checkout.Model.Invoice; 


namespace CyleRa.Checkout.Service.Model
{
	[DataContract]
	public class GolfPartnerInvoiceContainer
	{
		[DataMember]
		public GolfPartner PartnerInfo { get; set; }
		[DataMember]
		public RateOverrideTeeTimeInvoice OverrodeInvoice { get; set; }
		[IgnoreDataMember] public TeeTimeInvoice Invoice => OverrodeInvoice?.Invoice;
	}
}

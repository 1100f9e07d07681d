/*
 * Wraps a TeeTimeInvoice together with a string override reference id, so both travel as one data
 * contract.
 */
using System.Runtime.Serialization;


namespace CyleRa.Checkout.Model.Invoice
{
	[DataContract]
	public class RateOverrideTeeTimeInvoice
	{
		[DataMember]
		public TeeTimeInvoice Invoice { get; set; }

		[DataMember]
		public string OverrideReferenceId { get; set; }
	}
}

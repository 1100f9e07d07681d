/*
 * Pairs an alternate tee-time offer with its invoice and its rejected, extended and error flags;
 * RateId is 0 when there is no offer.
 */
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Checkout.Service.Model
{
	public class AlternateOfferData
	{
		public TeeTimeOffer Offer { get; set; }
		public long RateId => Offer?.TeeTimeRateId ?? 0;

		public TeeTimeInvoice Invoice { get; set; }
		public bool IsRejected { get; set; }
		public bool IsExtended { get; set; }
		public bool HasError { get; set; }
	}
}

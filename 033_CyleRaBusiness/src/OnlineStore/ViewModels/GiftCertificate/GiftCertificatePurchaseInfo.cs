/*
 * Holds what the buyer enters for a gift certificate purchase. CheckPreconditions validates it.
 */
using System;

namespace CyleRa.Business.OnlineStore.ViewModels.GiftCertificate
{
    public class GiftCertificatePurchaseInfo
    {
        public decimal Price { get; set; }
        public string RecipientName { get; set; }
        public string RecipientEmail { get; set; }
        public string GiftMessage { get; set; }
        public DateTime DeliveryDate { get; set; }
    }
}

/*
 * Recipient and amount details of a gift certificate, which GiftCertificatesStoreService turns
 * into invoice metadata strings.
 */
using System;

namespace CyleRa.Business.Store.Models
{
    public class GiftCertificateData
    {
        public int Id { get; set; }

        public DateTime DeliveryDate { get; set; }

        public decimal Amount { get; set; }

        public string ToName { get; set; }

        public string ToEmail { get; set; }

        public string Message { get; set; }
    }
}

/*
 * Per-item notes, with a nullable kitchen flag and timestamp so that "unset" stays distinct from
 * false.
 */
using System;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class ProductMetadata
    {
        public DateTime? DateSentToKitchen { get; set; }
        public string FireMessage { get; set; }
        public string Note { get; set; }
        public bool? SentToKitchen { get; set; }
    }
}

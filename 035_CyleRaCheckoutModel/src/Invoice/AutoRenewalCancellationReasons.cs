/*
 * Describes the product cancellation reasons offered for automatic renewal as a list of entries,
 * each pairing an integer reason id with display text and serialized under its property name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    public class AutoRenewalCancellationReasons
    {
        [DataMember(Name = "ProductCancellationReasons")]
        public IList<ProductCancellationReason> ProductCancellationReasons { get; set; }

        [DataContract]
        public class ProductCancellationReason
        {
            [DataMember(Name = "CancellationReasonId")]
            public int CancellationReasonId { get; set; }
            [DataMember(Name = "Description")]
            public string Description { get; set; }
        }
    }
}

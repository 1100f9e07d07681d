/*
 * Order item detail for buying a product price, with an optional referral token; ReferenceId
 * defaults to "productOrder".
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class ProductOrderItemDetail : IItemDetail
    {
        /// <summary>
        /// Virtual so that subclasses report their own "__type" name.
        /// </summary>
        [DataMember(Name = "__type")]
        public virtual string CType => "ProductOrderItemDetail:#CyleRa.API.Contracts.DataContracts.Order.Items";

        [DataMember]
        public int ProductPriceId { get; set; }

        [DataMember]
        public string ReferralToken { get; set; }

        [DataMember]
        public string ReferenceId { get; set; } = "productOrder";
    }
}

/*
 * Base result for one ordered item, holding its reference id, success flag and errors; the
 * "__type" value is read into ItemType.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class OrderItemResult
    {
        /// <summary>
        /// OrderItemResultJsonConverter matches "__type" against these constants to choose which
        /// subclass to create.
        /// </summary>
        public const string PRODUCT_ORDER_ITEM_TYPE = "ProductOrderItemResult:#CyleRa.API.Contracts.DataContracts.Order.Results";
        public const string TEE_TIME_ORDER_ITEM_TYPE = "TeeTimeOrderItemResult:#CyleRa.API.Contracts.DataContracts.Order.Results";

        [DataMember(Name = "__type")]
        public string ItemType { get; set; }

        [DataMember]
        public string ReferenceId { get; set; }

        [DataMember]
        public IList<ErrorMessageCode> Errors { get; set; }

        [DataMember]
        public bool IsSuccessful;
    }
}

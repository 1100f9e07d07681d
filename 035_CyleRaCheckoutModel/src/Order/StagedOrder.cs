/*
 * Holds the string identifier of a staged order as a data member.
 */
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class StagedOrder
    {
        [DataMember]
        public string StagedOrderId { get; set; }
    }
}

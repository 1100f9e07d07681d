using System;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// One order of an order history list.
    /// </summary>
    [DataContract]
    public class OrderListResponse
    {
        [DataMember]
        public string OrderId { get; set; }

        [DataMember]
        public string OrderNumber { get; set; }

        [DataMember]
        public int FacilityId { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public OrderStatusDetail OrderStatus { get; set; }

        [DataMember]
        public string Note { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.SmartPlay.WebApi.Contracts;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// A placed order. OrderStatus, DeliveryEmployeeName and DeliveryOptions are filled from the
    /// device API after the order is read.
    /// </summary>
    [DataContract]
    public class OrderDetailsResponse
    {
        [DataMember]
        public string OrderId { get; set; }

        [DataMember]
        public string OrderNumber { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public OrderStatusDetail Status { get; set; }

        [DataMember]
        public IList<InvoiceItem> Items { get; set; }

        [DataMember]
        public Money Subtotal { get; set; }

        [DataMember]
        public Money TotalTaxes { get; set; }

        [DataMember]
        public IList<Fee> Fees { get; set; }

        [DataMember]
        public Money Discount { get; set; }

        [DataMember]
        public Money GrandTotal { get; set; }

        [DataMember]
        public OrderPayment Payment { get; set; }

        [DataMember]
        public LoyaltyPointsEarned LoyaltyPointsEarned { get; set; }

        [IgnoreDataMember]
        public OrderStatus OrderStatus { get; set; }

        [IgnoreDataMember]
        public string DeliveryEmployeeName { get; set; }

        [IgnoreDataMember]
        public DeliveryOptions DeliveryOptions { get; set; }
    }
}

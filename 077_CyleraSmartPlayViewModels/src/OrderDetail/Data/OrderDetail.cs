/*
 * Holds one order's detail as shown in the order screens: header fields, the status mapped for
 * display, and the item, fee and payment lists.
 */
using Cylera.Smart.Play.ViewModels.Checkout.Data;
using Cylera.Smart.Play.ViewModels.Products.Data;
using System;
using System.Collections.Generic;

namespace Cylera.Smart.Play.ViewModels.OrderDetail.Data
{
    public class OrderDetail
    {
        public bool Confirmation { get; set; }
        public DateTime DateCreated { get; set; }
        public string OrderId { get; set; }
        public string OrderNumber { get; set; }
        public string Status { get; set; }
        public OrderSmartPlayStatus OrderStatus{ get; set; }
        public string DeliveryEmployeeName { get; set; }

        /// <summary>
        /// These are public fields, not properties; the view model assigns all three lists before
        /// handing the object to the view.
        /// </summary>
        public IList<BaseProductItem> InvoiceItemList;
        public IList<TotalInfoItem> FeeItemList;
        public IList<BasePaymentItem> PaymentMethodList;
        public OrderDeliveryMethodConfirmation OrderDeliveryMethodConfirmation { get; set; }
    }
}

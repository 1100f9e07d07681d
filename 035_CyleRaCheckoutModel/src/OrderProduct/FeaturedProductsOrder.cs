/*
 * Plain order snapshot with no serialization attributes. FeaturedProductsOrder holds an order's
 * totals, status and notes, its Items list, and a list of FeaturedProductsOrderFee name and amount
 * pairs. Every scalar is nullable, so a value the source never supplied stays null instead of
 * becoming zero or false.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Checkout.Model.OrderProduct
{
    public class FeaturedProductsOrder
    {
        public DateTime? DateCreated { get; set; }

        public decimal? Discount { get; set; }

        public decimal? GrandTotal { get; set; }

        public bool? GreenFeeIncluded { get; set; }

        public IList<FeaturedProductsOrderItem> Items { get; set; }

        public IList<FeaturedProductsOrderFee> Fees { get; set; }

        public string Notes { get; set; }

        public string OrderId { get; set; }

        public string OrderNumber { get; set; }

        public int? OrderStatus { get; set; }

        public decimal? Payment { get; set; }

        public string Status { get; set; }

        public decimal? Subtotal { get; set; }

        public decimal? TotalPayment { get; set; }

        public decimal? TotalTaxes { get; set; }
    }

    public class FeaturedProductsOrderFee
    {
        public string Name { get; set; }

        public decimal? Amount { get; set; }
    }
}

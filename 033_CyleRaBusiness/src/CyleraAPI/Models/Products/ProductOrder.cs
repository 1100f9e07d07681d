using System.Collections.Generic;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the product order.
    /// </summary>
    public class ProductOrder
    {

        /// <summary>
        /// Gets or sets the date created
        /// </summary>
        public System.DateTime DateCreated { get; set; }

        /// <summary>
        /// Gets or sets the discounts, <see cref="Money" />
        /// </summary>
        public Money Discount { get; set; }

        /// <summary>
        /// Gets or sets the fees, <see cref="Fee" />
        /// </summary>
        public IEnumerable<Fee> Fees { get; set; }

        /// <summary>
        /// Gets or sets the grand total, <see cref="Money" />
        /// </summary>
        public Money GrandTotal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether green fee included
        /// </summary>
        public bool GreenFeeIncluded { get; set; }

        /// <summary>
        /// Gets or sets the items, <see cref="OrderedProduct" />
        /// </summary>
        public IEnumerable<OrderedProduct> Items { get; set; }

        /// <summary>
        /// Gets or sets the notes
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Gets or sets the order identifier
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// Gets or sets the order number
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the OrderStatus
        /// </summary>
        public int? OrderStatus { get; set; }

        /// <summary>
        /// Gets or sets the payment, <see cref="OrderPayment" />
        /// </summary>
        public OrderPayment Payment { get; set; }

        /// <summary>
        /// Gets or sets the related orders
        /// </summary>
        public IEnumerable<RelatedItem> RelatedOrders { get; set; }

        /// <summary>
        /// Gets or sets the status, <see cref="NamedIdentifier" />
        /// </summary>
        public NamedIdentifier Status { get; set; }

        /// <summary>
        /// Gets or sets the subtotal, <see cref="Money" />
        /// </summary>
        public Money Subtotal { get; set; }

        /// <summary>
        /// Gets or sets the total payment, <see cref="Money" />
        /// </summary>
        public Money TotalPayment { get; set; }

        /// <summary>
        /// Gets or sets the total taxes, <see cref="Money" />
        /// </summary>
        public Money TotalTaxes { get; set; }
    }
}

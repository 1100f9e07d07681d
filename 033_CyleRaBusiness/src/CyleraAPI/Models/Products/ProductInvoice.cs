using System.Collections.Generic;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the product invoice.
    /// </summary>
    public class ProductInvoice
    {

        /// <summary>
        /// Gets or sets the discounts, <see cref="Money" />
        /// </summary>
        public Money Discounts { get; set; }

        /// <summary>
        /// Gets or sets the facility identifier
        /// </summary>
        public int FacilityId { get; set; }

        /// <summary>
        /// Gets or sets the fees, <see cref="Fee" />
        /// </summary>
        public IEnumerable<Fee> Fees { get; set; }

        /// <summary>
        /// Gets or sets the grand total, <see cref="Money" />
        /// </summary>
        public Money GrandTotal { get; set; }

        /// <summary>
        /// Gets or sets the identifier
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the items, <see cref="OrderedProduct" />
        /// </summary>
        public IEnumerable<OrderedProduct> Items { get; set; }

        /// <summary>
        /// Gets or sets the number of guests
        /// </summary>
        public int NumberOfGuests { get; set; }

        /// <summary>
        /// Gets or sets the order number
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the subtotal, <see cref="Money" />
        /// </summary>
        public Money Subtotal { get; set; }

        /// <summary>
        /// Gets or sets the taxes, <see cref="Money" />
        /// </summary>
        public Money Taxes { get; set; }
    }
}

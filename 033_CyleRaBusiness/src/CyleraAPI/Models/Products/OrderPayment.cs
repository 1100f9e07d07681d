using System.Collections.Generic;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the order payment.
    /// </summary>
    public class OrderPayment
    {
        /// <summary>
        /// Gets or sets the payment items, <see cref="OrderPaymentItem" />
        /// </summary>
        public IEnumerable<OrderPaymentItem> PaymentItems { get; set; }

        /// <summary>
        /// Gets or sets the total amount, <see cref="Money" />
        /// </summary>
        public Money TotalAmount { get; set; }
    }
}

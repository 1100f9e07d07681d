using System;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the order payment item credit card.
    /// </summary>
    public class OrderPaymentItemCreditCard
    {
        /// <summary>
        /// Gets or sets the billing zip
        /// </summary>
        public string BillingZip { get; set; }

        /// <summary>
        /// Gets or sets the expiration date
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the name on card
        /// </summary>
        public string NameOnCard { get; set; }

        /// <summary>
        /// Gets or sets the number
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets the type, <see cref="NamedIdentifier" />
        /// </summary>
        public NamedIdentifier Type { get; set; }
    }
}

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the order payment item.
    /// </summary>
    public class OrderPaymentItem
    {
        /// <summary>
        /// Gets or sets the amount, <see cref="Money" />
        /// </summary>
        public Money Amount { get; set; }
        /// <summary>
        /// Gets or sets the credit card, <see cref="OrderPaymentItemCreditCard" />
        /// </summary>
        public OrderPaymentItemCreditCard CreditCard { get; set; }
        /// <summary>
        /// Gets or sets the payment method, <see cref="NamedIdentifier" />
        /// </summary>
        public NamedIdentifier Method { get; set; }
    }
}

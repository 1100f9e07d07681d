/*
 * Describes one payment on an order; card payments use the subclass, which adds the card type name
 * and number.
 */
using Cylera.Smart.Play.Model.DataContracts;

namespace Cylera.Smart.Play.ViewModels.OrderDetail.Data
{
    public class BasePaymentItem
    {
        public string Method { get; set; }
        public Money Amount { get; set; }
    }

    public class CreditCardItem : BasePaymentItem
    {
        public string Type { get; set; }
        public string Number { get; set; }
    }
}

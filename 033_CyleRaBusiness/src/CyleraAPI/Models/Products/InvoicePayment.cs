/*
 * Pairs an amount to pay with the PaymentMethod subtype, such as a card or a stored payment, that
 * covers it.
 */
namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class InvoicePayment
    {
        public Money Amount
        {
            get;
            set;
        }

        public PaymentMethod PaymentDetail
        {
            get;
            set;
        }
    }
}

/*
 * Empty abstract base shared by the payment types that are sent to the server.
 */
namespace CyleRa.Checkout.Model.Pay
{
    public abstract class PaymentInfo
    {
    }
}

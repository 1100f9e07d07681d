/*
 * Icon kinds for balance transactions; None is first, so it is the default value.
 */
namespace CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model
{
    public enum TransactionIconEnum
    {
        None,
        Deposit,
        Paid
    }
}

/*
 * Icons for account balance transactions: six base icons valued 0 to 5, and six aliases that reuse
 * those values, so each alias compares equal to its icon.
 */
namespace CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model
{
    public enum TransactionIconEnum
    {
        ReverseIcon = 0,
        DualArrowsIcon = 1,
        CalendarFilledXIcon = 2,
        CalendarCheckIcon = 3,
        PersonEditIcon = 4,
        DisksIcon = 5,
        // The names the transaction row uses, by the icon each shows.
        TransactionIconCredit = DisksIcon,
        TransactionIconExpireSoon = CalendarCheckIcon,
        TransactionIconExpired = ReverseIcon,
        TransactionIconFundsReceved = DualArrowsIcon,
        TransactionIconVoucherExpired = CalendarFilledXIcon,
        TransactionIconVoucherUsed = PersonEditIcon,
    }
}

/*
 * Kinds of invoice fee; Unknown at zero is the unset value.
 */
namespace CyleRa.Checkout.Model.Invoice
{
    public enum InvoiceFeeType
    {
        Unknown = 0,
        GreensFee = 1,
        Fee = 2,
        Commission = 3,
        Donation = 4,
        RangeFee = 5
    }
}

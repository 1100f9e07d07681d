/*
 * Line item keys numbered from zero in order, so GreensFee is the default.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public enum Key
    {
        GreensFee,
        SalesTax,
        TransactionFee
    }
}

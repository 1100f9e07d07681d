/*
 * Currency codes numbered implicitly from zero, so USD is the default value.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public enum CurrencyCode
    {
        USD,
        EUR,
        AUD,
        CAD,
        FJD,
        GBP,
        NZD
    }
}

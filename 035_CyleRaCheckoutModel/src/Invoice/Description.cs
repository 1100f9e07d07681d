/*
 * Billing period labels, numbered from zero in listed order, so AnnualSubscription is the default.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public enum Description
    {
        AnnualSubscription,
        Daily,
        DateRange,
        Monthly,
        Weekly
    }
}

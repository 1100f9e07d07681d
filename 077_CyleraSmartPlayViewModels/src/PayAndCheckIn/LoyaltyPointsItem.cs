/*
 * Wraps a single Loyalty object from the checkout invoice model as a pay and check-in item.
 */
using CyleRa.Checkout.Model.Invoice;

namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class LoyaltyPointsItem : IPayCheckInItem
    {
        public Loyalty Loyalty { get; set; }
    }
}

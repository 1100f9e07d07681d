/*
 * Supplies golfer figures for invoicing: the total count, group size, golf range, and the split
 * between main and alternate golfers.
 */
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service
{
    public interface IInvoiceGolferCountProvider
    {
        int GetGolferCount();

        int GetGroupSize();

        GolfRange GetGolfRange();

        int GetMainGolfersCount();

        int GetAlternateGolfersCount();
    }
}

/*
 * Declares a rate detail screen's prices: regular, corrected and alternate totals, a single-player
 * amount, its optional alternate, and optional guest rate.
 */
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Business.CheckoutFlow
{
    public interface ITeeTimeAlternateRateDetailScreen
    {
        ItemSummaryPrice TotalPrice { get; set; }

        ItemSummaryPrice CorrectedTotalPrice { get; set; }

        ItemSummaryPrice AlternateTotalPrice { get; set; }

        decimal SinglePlayerPriceAmount { get; set; }

        decimal? AlternateSinglePlayerPriceAmount { get; set; }

        int? GuestRate { get; set; }
    }
}

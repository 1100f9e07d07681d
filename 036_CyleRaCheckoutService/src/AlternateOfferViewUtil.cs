/*
 * Fills an alternate tee-time offer screen from checkout data. The alternate offer's per-player
 * discount is multiplied by the invoice's player count and subtracted from the standard greens fee
 * to price the accept choice, while the reject choice shows the standard fee unchanged. Every
 * amount is formatted with the discount's currency code.
 */
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using System;

namespace CyleRa.Checkout.Service
{
    public static class AlternateOfferViewUtil
    {
        public static void SetUi(IAlternateOfferScreen screen, TeeTimeCheckoutData data, bool isButtonAction)
        {
            var invoice = data.TeeTimeInvoice;
            int players = invoice.PlayerCount;
            // With no players nothing is set on the screen, and the early return also keeps the
            // per-player division below from dividing by zero.
            if (players == 0) return;

            var offer = data.AlternateOffer.Invoice.TeeTimeOffer;

            var discount = offer.DiscountsApplied.Amount;
            var currencyCode = discount.CurrencyCode;
            var format = new Func<decimal, string>((value)
                => FormatMoneyUtil.Format(currencyCode, value));

            var discountAmount = discount.Value;
            // Example: 2 players and a 5.00 discount per player give a discount total of 10.00,
            // which is the figure shown in the body text.
            var discountTotal = (decimal)players * discountAmount;
            var discountTotalText = format(discountTotal);

            var standard = invoice.TotalDue.GreensFeeItem.Original;
            // With a standard fee of 100.00 and the example above, accept is 90.00,
            // acceptPerPlayer (the standard share, used by the reject action) is 50.00, and
            // acceptPerPlayerText is 45.00, still a decimal until it is formatted for the accept
            // action.
            var accept = standard - discountTotal;
            var acceptPerPlayer = standard / (decimal)players;
            var acceptPerPlayerText = acceptPerPlayer - discountAmount;

            screen.Title = AlternateTeeTimeOfferResource.Title;
            screen.Body = AlternateTeeTimeOfferResource.OfferBodyText(discountTotalText);
            screen.AcceptAction = MakeAlternateOfferAction(
                AlternateTeeTimeOfferResource.AcceptTitle,
                format(accept),
                format(acceptPerPlayerText),
                isButtonAction ? AlternateTeeTimeOfferResource.AcceptActionLong : AlternateTeeTimeOfferResource.AcceptAction
            );
            screen.RejectAction = MakeAlternateOfferAction(
                AlternateTeeTimeOfferResource.RejectTitle,
                format(standard),
                format(acceptPerPlayer),
                isButtonAction ? AlternateTeeTimeOfferResource.RejectActionLong : AlternateTeeTimeOfferResource.RejectAction
            );
            screen.Refundable = AlternateTeeTimeOfferResource.Refundable;
            screen.TermsAndConditions = AlternateTeeTimeOfferResource.TermsAndConditions;
            screen.Expiration = AlternateTeeTimeOfferResource.ExpiresText(data.AlternateOffer.Offer.ExpirationDateUtc);
        }


        /// <summary>
        /// Only the per-player price is wrapped, in the per-golfer subtitle text; title, price and
        /// action are copied as given.
        /// </summary>
        private static AlternateOfferAction MakeAlternateOfferAction(string title, string price, string pricePerPlayer, string action)
        {
            return new AlternateOfferAction()
            {
                Title = title,
                Price = price,
                PriceSubTitle = AlternateTeeTimeOfferResource.PricePerGolferText(pricePerPlayer),
                Action = action
            };
        }
    }
}

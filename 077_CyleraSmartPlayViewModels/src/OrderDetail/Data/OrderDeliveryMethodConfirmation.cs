/*
 * Carries the messages shown after an order is placed, together with the delivery method they were
 * chosen for.
 */
using CyleRa.SmartPlay.WebApi.Contracts;

namespace Cylera.Smart.Play.ViewModels.OrderDetail.Data
{
    public class OrderDeliveryMethodConfirmation
    {
        public string OrderPlacedMessage { get; set; }
        public string DeliveryMethodHtml { get; set; }
        public string DeliveryMessage { get; set; }

        // Mapping to show different Views at iOS Confirmation
        public DeliveryMethod? DeliveryMethod { get; set; }
    }
}

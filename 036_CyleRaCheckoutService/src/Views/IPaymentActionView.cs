/*
 * Single-action view that adds a settable sub text.
 */
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Views
{
    public interface IPaymentActionView : ISingleActionView
    {
        string SubText { set; }
    }
}

/*
 * View with one action: a readable and settable ActionKey, a settable label, and a string event on
 * press.
 */
using System;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Views
{
    public interface ISingleActionView
    {
        event EventHandler<StringEventArgs> OnPress;

        string ActionKey { get; set; }
        string ActionText { set; }
    }
}

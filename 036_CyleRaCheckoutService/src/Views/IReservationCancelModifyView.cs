/*
 * Cancel and modify labels with a message, raising one string event for the chosen action.
 */
using System;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Views
{
    public interface IReservationCancelModifyView
    {
        event EventHandler<StringEventArgs> OnUserActionEvent;
        string CancelText { set; }
        string ModifyText { set; }
        string MessageText { set; }
    }
}

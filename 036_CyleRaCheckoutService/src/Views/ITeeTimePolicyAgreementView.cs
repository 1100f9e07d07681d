using System;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Views
{
    /// <summary>
    /// The row where the user agrees to the tee time policy.
    /// </summary>
    public interface ITeeTimePolicyAgreementView
    {
        event EventHandler<StringEventArgs> OnAgreementTextPress;
        event EventHandler<BoolEventArgs> OnAgreeToPolicyChange;
        string AgreementText { set; }
    }
}

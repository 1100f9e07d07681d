using System;
using System.Collections.Generic;
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// The screen that turns automatic renewal off.
    /// </summary>
    public interface IAutoRenewalOffViewManager
    {
        void SetupCancellationDropDown(List<string> cancellationReasons);
        void LoadEstimatedSavings(EstimatedSavings estimatedSavings);
        void InvokeActionOnUiThread(Action action);
        void OnError(Exception ex);
    }
}

/*
 * Defines what a cancellation workflow screen must provide: running actions on the main thread,
 * refreshing its item list, setting the action button and busy state, closing, alerts, FAQ
 * navigation, and a settable reservation id.
 */
using System;
using System.Collections.Generic;
using CyleRa.Checkout.Service.CancellationWorkflow.State.Base;

namespace CyleRa.Checkout.Service.CancellationWorkflow
{
    public interface ICancellationWorkflowViewManager
    {
        long ReservationId { get; set; }

        void InvokeActionOnMainThread(Action action);

        void OnRefresh(IList<BaseCancellationWorkflowViewItem> items);

        void UpdateActionButton(string text, CancellationButtonType cancellationButtonType);

        void IsLoading(bool isBusy);

        void CloseView();

        void ShowAlertDialog(string title, string message, string buttonText);

        void NavigateToFaq();
    }
}

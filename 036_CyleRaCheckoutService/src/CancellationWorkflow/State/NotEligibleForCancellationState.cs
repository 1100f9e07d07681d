/*
 * Shows the cancellation form again as a read-only final step when a reservation cannot be
 * cancelled. The constructor takes the item list built by the previous step. LoadAsync runs on a
 * worker thread: it puts a warning toast at the top of that list, disables its drop-downs, hands
 * the list to the view model and sends any exception to OnError. Taps on the toast, and the close
 * button text, are passed through to the view model.
 */
using CyleRa.Checkout.Service.CancellationWorkflow.State.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Checkout.Service.CancellationWorkflow.State
{
    public class NotEligibleForCancellationState : FinalCancellationState
    {
        /// <summary>
        /// Created only while null and then reused, so every load refers to the same toast
        /// instance.
        /// </summary>
        protected CancellationStatusToastViewItem WarningToastItem;

        public NotEligibleForCancellationState(CancellationWorkflowViewModel viewModel, IList<BaseCancellationWorkflowViewItem> items)
            : base(viewModel)
        {
            Items = items;
        }

        public override async Task LoadAsync()
        {
            await Task.Run(() =>
                           {
                               try
                               {
                                   UpdateItems(Items);
                                   ViewModel.Items = Items;
                               }
                               catch (Exception e)
                               {
                                   ViewModel?.OnError(e);
                               }
                           });
        }

        public override string GetNextButtonText()
        {
            return ViewModel?.CancellationCopy?.Close;
        }

        protected virtual void UpdateItems(IList<BaseCancellationWorkflowViewItem> items)
        {
            // Only a concrete List can be changed in place; any other IList returns here and is
            // shown without the toast and with its drop-downs still enabled. The list from
            // RequestCancellationDetailsState.GetItems is a List, so it gets this far.
            var list = items as List<BaseCancellationWorkflowViewItem>;
            if (list == null) return;

            if (WarningToastItem == null)
                WarningToastItem = new CancellationStatusToastViewItem
                                   {
                                       ToastType = CancellationStatusToast.Warning,
                                       Title = CancellationCopy?.WarningStatusToast?.Title,
                                       Description = CancellationCopy?.WarningStatusToast?.Text,
                                       LinkText = CancellationCopy?.WarningStatusToast?.LinkText,
                                       Tapped = StatusToastTapped
                                   };

            // Skipped when any status toast is already present, so loading the state twice doesn't
            // stack a second toast at index 0.
            if (!items.Any(item => item is CancellationStatusToastViewItem))
                list.Insert(0, WarningToastItem);

            foreach (var item in list)
            {
                var dropDown = item as CancellationDropDownFieldViewItem;
                if (dropDown == null) continue;
                dropDown.IsEnabled = false;
            }
        }

        private void StatusToastTapped(CancellationStatusToastViewItem item)
        {
            ViewModel?.StatusToastTapped(item);
        }
    }
}

/*
 * Runs the first cancellation step, where the user picks how many golfers to cancel and a reason
 * from two drop-downs. LoadAsync fetches and caches the reasons and the golfer options, then
 * builds the view items once. Next validates both selections and stores them on the view model,
 * then asks for cancellation details for the reduced player count. It then loads either
 * SubmitCancellationRequestState or NotEligibleForCancellationState, which reuses this state's
 * items. Validation errors are shown only after the first submit attempt; after that, each
 * selection refreshes the error flags and the step indicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.CancellationWorkflow.State.Base;

namespace CyleRa.Checkout.Service.CancellationWorkflow.State
{
    public class RequestCancellationDetailsState : InitialCancellationState
    {
        /// <summary>
        /// Set on the first Next attempt; until then, selections do not mark fields invalid, so an
        /// untouched form shows no errors.
        /// </summary>
        private bool _submitted;
        private CancellationPlayersDropDownViewItem _cancellationPlayersDropDownViewItem;
        private CancellationReasonsDropDownViewItem _cancellationReasonsDropDownViewItem;
        private CancellationStepIndicatorViewItem _cancellationStepIndicatorViewItem;
        protected IList<CancellationReason> CancellationReasons;

        protected Dictionary<string, int> GolfersCancelledOptions { get; set; }

        public RequestCancellationDetailsState(CancellationWorkflowViewModel viewModel)
            : base(viewModel)
        {
        }

        public override string GetNextButtonText()
        {
            return ViewModel?.CancellationCopy?.ContinueToCancellationButton;
        }

        public override async Task LoadAsync()
        {
            await base.LoadAsync();
            try
            {
                // Reasons, options and Items are all cached in fields so the state can be loaded
                // again without refetching. They have to be filled in this order, because
                // GolfersCancelledList and CancellationReasonsList read the cached fields that
                // GetItems needs.
                var reasons = CancellationReasons ?? (CancellationReasons = await ViewModel.GetCancellationReasonsAsync());

                var options = GolfersCancelledOptions ??
                              (GolfersCancelledOptions = GetGolfersCancelledOptions(ReservationPlayerCount));

                if (Items == null) Items = GetItems(GolfersCancelledList, CancellationReasonsList);

                ViewModel.Items = Items;
            }
            catch (Exception e)
            {
                ViewModel?.OnError(e);
            }
        }

        public override void Next()
        {
            // Next returns without waiting for the work. An exception thrown inside the task would
            // otherwise go unobserved, so it is sent to OnError here.
            Task.Run(async () =>
                     {
                         try
                         {
                             await NextAsync();
                         }
                         catch (Exception e)
                         {
                             ViewModel?.OnError(e);
                         }
                     });
        }

        protected virtual async Task NextAsync()
        {
            _submitted = true;

            // On failure, both fields are flagged and the view is refreshed, but the state stays
            // the same and nothing is requested.
            if (IsInvalid())
            {
                TryUpdateInvalidFields();
                ViewModel.Refresh();
                return;
            }

            ViewModel.SetIsBusy(true);

            // These go on the view model because ReservationCancelledState later shows the golfer
            // count and the reason description from these same properties.
            ViewModel.GolfersCancelledSelection = GetGolfersCancelledSelection();
            ViewModel.CancellationReasonSelected = GetCancellationReasonSelection();

            // Golfer count as taken from the invoice, less the number chosen for cancellation.
            var newPlayerCount = GetNewPlayerCount(ViewModel.GolfersCancelledSelection, ReservationPlayerCount);

            var details =
                await
                ViewModel.GetCancellationDetailsAsync(newPlayerCount, ViewModel.CancellationReasonSelected.CancellationReasonId, ReservationId);

            // Chosen before the details are stored on the view model.
            var nextState = GetNextState(details);

            ViewModel.CancellationDetails = details;

            await ViewModel.LoadNewStateAsync(nextState);
        }

        protected virtual ICancellationWorkflowState GetNextState(CancellationDetails details)
        {
            // When the user cannot cancel, the same Items go to the next state, so the user sees
            // their own form with a warning and its drop-downs locked.
            return !IsIneligibleForCancellation(details)
                       ? new SubmitCancellationRequestState(ViewModel)
                       : new NotEligibleForCancellationState(ViewModel, Items);
        }

        protected virtual bool IsIneligibleForCancellation(CancellationDetails details)
        {
            // Null details count as not cancellable, so a missing response ends in
            // NotEligibleForCancellationState.
            return !(details != null && details.Cancellable);
        }

        protected virtual int GetNewPlayerCount(int golfersCancelled, int reservationPlayerCount)
        {
            // Clamps at zero. For example, 4 players with 1 cancelled gives 3, and 2 players with
            // 3 cancelled gives 0.
            return golfersCancelled > reservationPlayerCount ? 0 : reservationPlayerCount - golfersCancelled;
        }

        protected virtual Dictionary<string, int> GetGolfersCancelledOptions(int reservationPlayerCount)
        {
            var options = (ViewModel?.CancellationCopy?.GolfersCancelledOptions) ?? new Dictionary<string, int>();

            // Keeps only the options whose value does not exceed the reservation's player count.
            // For example, options valued 1 to 4 with 2 players leave just 1 and 2. If no option
            // is left, the method throws.
            var validOptions =
                options.Where(pair => pair.Value <= reservationPlayerCount)
                       .ToDictionary(pair => pair.Key, pair => pair.Value);

            if (validOptions == null || validOptions.Count == 0)
                throw new ArgumentNullException("golfersCancelledOptions");

            return validOptions;
        }

        protected virtual IList<string> GolfersCancelledList
        {
            // The dictionary keys are the drop-down labels, and GetGolfersCancelledSelection maps
            // the chosen label back to its number.
            get { return GolfersCancelledOptions?.Select(pair => pair.Key).ToList(); }
        }

        protected virtual IList<string> CancellationReasonsList
        {
            // Reasons appear by Description, and GetCancellationReasonSelection finds the reason
            // again by the same text.
            get { return CancellationReasons?.Select(reason => reason.Description).ToList(); }
        }

        protected virtual int ReservationPlayerCount
        {
            get
            {
                var input =
                    (((ViewModel?.ReservationDetail)?.Invoice)?.PlayerCount);

                // Throws when the view model, reservation, invoice or player count is missing, so
                // option filtering and the new player count never run on an unknown count.
                if (input == null) throw new ArgumentNullException("Invoice");
                return input.GetValueOrDefault();
            }
        }

        protected virtual long ReservationId
        {
            get
            {
                var input = ViewModel?.ReservationDetail?.ReservationID;
                // A missing reservation or ID gives 0, not an exception.
                return input.GetValueOrDefault();
            }
        }

        protected virtual int GetGolfersCancelledSelection()
        {
            var selectedValue = _cancellationPlayersDropDownViewItem?.SelectedValue;

            if (string.IsNullOrWhiteSpace(selectedValue)) throw new ArgumentNullException("selectedValue");

            // The selected label must be one of the filtered option keys; anything else throws
            // ArgumentOutOfRangeException.
            if (!GolfersCancelledOptions.ContainsKey(selectedValue))
                throw new ArgumentOutOfRangeException("selectedValue");

            return GolfersCancelledOptions[selectedValue];
        }

        protected virtual CancellationReason GetCancellationReasonSelection()
        {
            var selectedValue = _cancellationReasonsDropDownViewItem?.SelectedValue;

            if (string.IsNullOrWhiteSpace(selectedValue)) throw new ArgumentNullException("selectedValue");

            // The first reason whose description matches exactly is used.
            var selectedReason = CancellationReasons?.FirstOrDefault(reason => reason.Description == selectedValue);

            if (selectedReason == null) throw new ArgumentOutOfRangeException("selectedValue");

            return selectedReason;
        }

        protected virtual void DropDownFieldSelected(string selectedValue, CancellationDropDownFieldViewItem item)
        {
            if (item == null) return;

            item.SelectedValue = selectedValue;

            // Before the first submit, only the step icon is updated; after it, the invalid flags
            // are kept in step with each change.
            if (_submitted)
            {
                TryUpdateInvalidFields();
            }

            TryUpdateStepIcon();
            ViewModel?.Refresh();
        }

        protected override void TeeTimeCreditsTapped(CancellationTeeTimeCreditsViewItem item)
        {
            ViewModel?.TeeTimeCreditsTapped(item);
        }

        protected virtual IList<BaseCancellationWorkflowViewItem> GetItems(IList<string> golfersCancelledList,
                                                                           IList<string> cancellationReasonsList)
        {
            // An empty list throws. The null-conditional test is false for a null list, so a null
            // list passes these checks.
            if (cancellationReasonsList?.Count == 0) throw new ArgumentNullException("cancellationReasonsList");

            if (golfersCancelledList?.Count == 0) throw new ArgumentNullException("golfersCancelledList");

            // The drop-down items are kept in fields because validation, the selection lookups and
            // the step icon all read them later.
            _cancellationPlayersDropDownViewItem = new CancellationPlayersDropDownViewItem
                                                   {
                                                       Label = CancellationCopy.PlayersSelectLabel,
                                                       DefaultValue = CancellationCopy.PlayersSelectDropDownDefault,
                                                       Items = golfersCancelledList,
                                                       Selected = DropDownFieldSelected
                                                   };

            _cancellationReasonsDropDownViewItem = new CancellationReasonsDropDownViewItem
                                                   {
                                                       Label = CancellationCopy.ReasonForCancellationLabel,
                                                       DefaultValue = CancellationCopy.ReasonForCancellationDropDownDefault,
                                                       Items = cancellationReasonsList,
                                                       Selected = DropDownFieldSelected
                                                   };

            _cancellationStepIndicatorViewItem =
                new CancellationStepIndicatorViewItem
                {
                    CancellationStepIndicator = CancellationStep.StepOne
                };

            var teeTimeCreditsViewItem = GetTeeTimeCreditsViewItem();

            var description = new CancellationDescriptionViewItem(
                CancellationCopy.Header,
                CancellationCopy.Subheader);

            // Display order: step indicator, optional tee-time credits, header text, then the
            // golfers drop-down and the reasons drop-down.
            var items = new List<BaseCancellationWorkflowViewItem>
                        {
                            _cancellationStepIndicatorViewItem
                        };

            if (teeTimeCreditsViewItem != null)
                items.Add(teeTimeCreditsViewItem);

            items.Add(description);
            items.Add(_cancellationPlayersDropDownViewItem);
            items.Add(_cancellationReasonsDropDownViewItem);

            return items;
        }

        protected virtual void TryUpdateStepIcon()
        {
            // Moves to StepTwo only when both drop-downs hold a real choice.
            _cancellationStepIndicatorViewItem.CancellationStepIndicator = IsInvalid()
                                                                               ? CancellationStep.StepOne
                                                                               : CancellationStep.StepTwo;
        }

        protected virtual void TryUpdateInvalidFields()
        {
            TryUpdateInvalid(_cancellationPlayersDropDownViewItem);
            TryUpdateInvalid(_cancellationReasonsDropDownViewItem);
        }

        protected virtual void TryUpdateInvalid(CancellationDropDownFieldViewItem item)
        {
            item.IsInvalid = HasError(item);
        }

        protected virtual bool IsInvalid()
        {
            return HasError(_cancellationReasonsDropDownViewItem) || HasError(_cancellationPlayersDropDownViewItem);
        }

        protected virtual bool HasError(CancellationDropDownFieldViewItem item)
        {
            // A blank value, or one equal to the drop-down's DefaultValue placeholder, counts as
            // no selection.
            return string.IsNullOrWhiteSpace(item?.SelectedValue) || item.SelectedValue == item.DefaultValue;
        }
    }
}

/*
 * Confirm-and-submit step of the cancellation workflow, which builds the summary rows shown before
 * the cancellation is sent. LoadAsync builds the item list once and hands it to the view model.
 * The list depends on whether the cancellation details are refundable. Previous and Next run on a
 * background task and route any exception to the view model's OnError. Next works out how many
 * golfers stay on the reservation, asks the view model to adjust it, then loads
 * ReservationCancelledState. Previous pops the prior state from the view model's history and
 * reloads through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Service.CancellationWorkflow.State.Base;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Reservation;

namespace CyleRa.Checkout.Service.CancellationWorkflow.State
{
	public class SubmitCancellationRequestState : IntermediateCancellationState
	{
		protected virtual ReservationCancellationDetail CancellationDetail => ViewModel?.CancellationDetail;
		protected virtual IList<CancellationRefundDetailViewItem> CancellationRefundDetails => CancellationDetail?.CancellationRefundDetails;

	    public SubmitCancellationRequestState(CancellationWorkflowViewModel viewModel)
	        : base(viewModel)
	    {
	    }

		public override async Task LoadAsync()
		{
			await base.LoadAsync();

		    try
		    {
		        // Cached after the first build, so later LoadAsync calls reuse the same rows even
		        // if the view model's selections have changed since.
		        if (Items == null)
		            Items = GetItems();

		        ViewModel.Items = Items;
		    }
		    catch (Exception e)
		    {
		        // Exceptions while building rows are reported to the view model instead of being
		        // thrown to the caller.
		        ViewModel?.OnError(e);
		    }
		}

		public override void Previous()
		{
			// Does nothing when there is no earlier state in the history to return to.
			if (ViewModel == null || !ViewModel.StateHistory.Any())
				return;

            // Previous returns before the state changes, and failures surface only through
            // OnError.
            Task.Run(async () =>
            {
                try
                {
                    await PreviousAsync(ViewModel);
                }
                catch (Exception e)
                {
                    ViewModel?.OnError(e);
                }
            });
		}

		protected virtual async Task PreviousAsync(CancellationWorkflowViewModel viewModel)
		{
			// Checked again because this runs later on a background task and can be called
			// directly by subclasses.
			if (viewModel?.StateHistory == null || !viewModel.StateHistory.Any())
				return;

			// Popping makes the prior state current; the view model's LoadAsync then loads through
			// that state.
			viewModel.State = viewModel.StateHistory.Pop();
			await viewModel.LoadAsync();
		}

		public override void Next()
		{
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
			if (ViewModel == null)
			    return;
			
			ViewModel.SetIsBusy(true);

            var golfersCancelled = ViewModel.GolfersCancelledSelection;
            int playerCount = ViewModel.ReservationDetail?.Invoice?.PlayerCount ?? 0;
			// Clamped at zero: with 4 players and 2 cancelled, 2 remain; with 4 players and 5
			// cancelled, 0 remain. A missing invoice counts as 0 players, which also gives 0.
			int remainingGolfers = golfersCancelled > playerCount ? 0 : (playerCount - golfersCancelled);

            // A missing reservation detail sends reservation id 0.
            await ViewModel.AdjustReservationAsync(ViewModel.ReservationDetail?.ReservationID  ?? 0, remainingGolfers, ViewModel.CancellationReasonSelected);
			// The transition happens only after the adjustment completes; if it throws, the
			// exception reaches OnError in Next and no new state is loaded.
			var nextState = GetNextState();
			await ViewModel.LoadNewStateAsync(nextState);
		}

		/// <summary>
		/// Override point for the state that follows a successful submission.
		/// </summary>
		protected virtual ICancellationWorkflowState GetNextState()
		{
			return new ReservationCancelledState(ViewModel);
		}

        public override string GetNextButtonText()
		{
            return ViewModel?.CancellationCopy?.ConfirmCancellationButton;
		}

	    protected virtual string GetConfirmationText()
	    {
            var confirmationNumber = ViewModel?.ReservationDetail?.ReservationID;

			// Inserts the reservation id into the copy's format string; yields an empty string
			// when no id is available.
			return confirmationNumber.HasValue ? string.Format(CancellationCopy.DetailsConfirmationText, confirmationNumber.ToString()) : "";
		}

		protected virtual IList<BaseCancellationWorkflowViewItem> GetItems()
		{
	        // Null details count as not refundable, which selects the list without refund rows.
	        return IsIneligibleForRefund(ViewModel.CancellationDetails) ? GetNonRefundableItemList().ToList() : GetRefundableItemList().ToList();
	    }

		protected virtual bool IsIneligibleForRefund(CancellationDetails details)
		{
			return details == null || !details.Refundable;
		}

	    /// <summary>
	    /// Base rows, then a separator, a refund details header and the detail's refund rows.
	    /// </summary>
	    protected virtual IList<BaseCancellationWorkflowViewItem> GetRefundableItemList()
	    {
	        var list = new List<BaseCancellationWorkflowViewItem>();

            AddBaseItems(list);

	        list.Add(new CancellationSeparatorViewItem());

	        list.Add(new CancellationCourseHeaderViewItem
	        {
	            Title = CancellationCopy?.RefundDetailsTitle
	        });

	        list.AddRange(CancellationRefundDetails);

            return list;
	    }

	    /// <summary>
	    /// An info toast comes first, ahead of the base rows, and its taps are forwarded to the
	    /// view model.
	    /// </summary>
	    protected virtual IList<BaseCancellationWorkflowViewItem> GetNonRefundableItemList()
	    {
	        var list = new List<BaseCancellationWorkflowViewItem>();

	        list.Add(new CancellationStatusToastViewItem
	        {
	            ToastType = CancellationStatusToast.Info,
	            Title = CancellationCopy?.InfoStatusToast?.Title,
	            Description = CancellationCopy?.InfoStatusToast?.Text,
                LinkText = CancellationCopy?.InfoStatusToast?.LinkText,
                Tapped = StatusToastTapped
	        });

            AddBaseItems(list);

            return list;
	    }

	    private void StatusToastTapped(CancellationStatusToastViewItem item)
	    {
	        ViewModel?.StatusToastTapped(item);
        }

	    /// <summary>
	    /// Shared rows in fixed order: step indicator at step three, the credits row when enabled,
	    /// details header with confirmation text, course name and address, date, time with golfers
	    /// cancelled, and the selected reason.
	    /// </summary>
	    protected virtual void AddBaseItems(IList<BaseCancellationWorkflowViewItem> list)
	    {
	        if (list == null)
	            return;

            list.Add(new CancellationStepIndicatorViewItem()
	        {
	            CancellationStepIndicator = CancellationStep.StepThree,
	        });

	        var teeTimeCreditViewItem = GetTeeTimeCreditsViewItem();
            if (teeTimeCreditViewItem != null)
                list.Add(teeTimeCreditViewItem);

	        list.Add(new CancellationDetailsHeaderViewItem()
	        {
	            Title = CancellationCopy?.DetailsTitle,
	            Description = GetConfirmationText(),
	        });

            list.Add(new CancellationCourseHeaderViewItem
            {
                Title = CancellationDetail.CourseName,
                Description = CancellationDetail.CourseAddress,
            });

            list.Add(new CancellationLabelFieldViewItem()
	        {
	            LeftField = new CancellationLabelField
	            {
	                Label = CancellationCopy?.DateLabel,
	                Value = CancellationDetail.Date
	            }
	        });

            list.Add(new CancellationDoubleLabelFieldViewItem()
	        {
	            LeftField = new CancellationLabelField
	            {
	                Label = CancellationCopy?.TimeLabel,
	                Value = CancellationDetail.Time
	            },
	            RightField = new CancellationLabelField
	            {
	                Label = CancellationCopy?.GolfersCancelledLabel,
	                Value = ViewModel?.GolfersCancelledSelection.ToString(),
	            },
	        });

	        list.Add(new CancellationLabelFieldViewItem()
	        {
	            LeftField = new CancellationLabelField
	            {
	                Label = CancellationCopy?.ReasonLabel,
	                Value = ViewModel?.CancellationReasonSelected?.Description
	            }
	        });
	    }
	}
}

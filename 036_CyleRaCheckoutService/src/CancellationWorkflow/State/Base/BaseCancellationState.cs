/*
 * Base states for the cancellation workflow, each holding the view model passed to its
 * constructor. LoadAsync fetches tee-time protection credits from the view model only when the
 * cancellation copy enables them. GetTeeTimeCreditsViewItem then builds the credits row from that
 * count, or returns null when they are disabled. The three abstract subclasses fix navigation and
 * button type. Initial states close the view on Previous and report InProgress. Intermediate
 * states report InProgress and leave both moves to subclasses. Final states close on both Previous
 * and Next and report Completed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Reservation;

namespace CyleRa.Checkout.Service.CancellationWorkflow.State.Base
{
	public abstract class BaseCancellationState : ICancellationWorkflowState
	{
		/// <summary>
		/// The constructor rejects null, so calls on ViewModel that are not null-guarded rely on
		/// that check.
		/// </summary>
		protected CancellationWorkflowViewModel ViewModel;
        /// <summary>
        /// Left null here; subclasses build and cache it during their own LoadAsync.
        /// </summary>
        protected IList<BaseCancellationWorkflowViewItem> Items;

        protected BaseCancellationState(CancellationWorkflowViewModel viewModel)
		{
            ViewModel = viewModel ?? throw new System.ArgumentNullException(nameof(viewModel));
		}

		protected CancellationRequestCopy CancellationCopy => ViewModel?.CancellationCopy;

        /// <summary>
        /// Stays at its default of 0 unless LoadAsync runs while credits are enabled.
        /// </summary>
        protected virtual int TeeTimeProtectionCredits { get; set; }

		public virtual async Task LoadAsync()
		{
            await LoadTeeTimeCreditsAsync();
		}

        private async Task LoadTeeTimeCreditsAsync()
        {
            if (!ShowTeeTimeCredits)
            {
                return;
            }

            TeeTimeProtectionCredits = await ViewModel.GetTeeTimeProtectionCreditsAsync();
        }

        protected virtual void TeeTimeCreditsTapped(CancellationTeeTimeCreditsViewItem item)
        {
            if (!ShowTeeTimeCredits)
            {
                return;
            }

            ViewModel?.TeeTimeCreditsTapped(item);
        }

        /// <summary>
        /// False when the copy or its flag is missing, which turns off credit loading, taps and the
        /// credits row together.
        /// </summary>
        protected virtual bool ShowTeeTimeCredits => CancellationCopy?.ShowTeeTimeCredits ?? false;

        protected virtual CancellationTeeTimeCreditsViewItem GetTeeTimeCreditsViewItem()
        {
            if (!ShowTeeTimeCredits)
                return null;

            return new CancellationTeeTimeCreditsViewItem
            {
                Title = CancellationCopy.TeeTimeProtectionCredits,
                LinkText = CancellationCopy.LearnMore,
                Credits = TeeTimeProtectionCredits,
                Tapped = TeeTimeCreditsTapped
            };
        }

		public abstract void Previous();
		public abstract void Next();
		public abstract string GetNextButtonText();
        public abstract CancellationButtonType GetActionButtonType();
	}

	public abstract class InitialCancellationState : BaseCancellationState
	{
		protected InitialCancellationState(CancellationWorkflowViewModel viewModel) : base(viewModel)
		{
		}

		public override void Previous()
		{
            ViewModel?.Close();
		}
        public override CancellationButtonType GetActionButtonType() { return CancellationButtonType.InProgress; }
    }

    public abstract class IntermediateCancellationState : BaseCancellationState
    {
        protected IntermediateCancellationState(CancellationWorkflowViewModel viewModel) : base(viewModel)
        {
        }
        public override CancellationButtonType GetActionButtonType() { return CancellationButtonType.InProgress; }
    }

    public abstract class FinalCancellationState : BaseCancellationState
	{
		protected FinalCancellationState(CancellationWorkflowViewModel viewModel) : base(viewModel)
		{
		}

		public override void Previous()
		{
			ViewModel?.Close();
		}

		public override void Next()
		{
			ViewModel?.Close();
		}
        public override CancellationButtonType GetActionButtonType() { return CancellationButtonType.Completed; }
    }
}

using System.Threading.Tasks;
using CyleRa.Checkout.Model.Reservation;

namespace CyleRa.Checkout.Service.CancellationWorkflow.State.Base
{
	/// <summary>
	/// One workflow step. LoadAsync can be awaited; Previous and Next return void.
	/// </summary>
	public interface ICancellationWorkflowState
	{
		Task LoadAsync();

		void Previous();

		void Next();

		string GetNextButtonText();

        CancellationButtonType GetActionButtonType();
    }
}

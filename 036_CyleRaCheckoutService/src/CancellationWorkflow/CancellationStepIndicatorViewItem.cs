/*
 * Item holding only the CancellationStep that the indicator should show.
 */
namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationStepIndicatorViewItem : BaseCancellationWorkflowViewItem
	{
		public CancellationStep CancellationStepIndicator { get; set; }
	}
}

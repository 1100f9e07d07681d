/*
 * Empty common base type for the cancellation workflow view items.
 */
namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class BaseCancellationWorkflowViewItem
	{
	}
}

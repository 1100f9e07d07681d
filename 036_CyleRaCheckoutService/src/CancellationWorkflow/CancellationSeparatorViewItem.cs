/*
 * Item with no data; its type alone tells the view what to draw.
 */
namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationSeparatorViewItem : BaseCancellationWorkflowViewItem
	{
	}
}

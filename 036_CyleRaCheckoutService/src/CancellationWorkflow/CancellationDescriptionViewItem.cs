/*
 * Cancellation workflow item holding a title and description, filled either by the two-argument
 * constructor or by setting the properties.
 */
namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationDescriptionViewItem : BaseCancellationWorkflowViewItem
	{
		public CancellationDescriptionViewItem()
		{
		}

		public CancellationDescriptionViewItem(string title, string description)
		{
			Title = title;
			Description = description;
		}

		public string Title { get; set; }
		public string Description { get; set; }
	}
}

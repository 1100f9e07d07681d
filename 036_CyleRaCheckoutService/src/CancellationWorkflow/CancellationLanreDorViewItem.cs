/*
 * Item with a title, description and button text. Tapped receives the item itself, so one handler
 * can serve several items.
 */
using System;

namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationLanreDorViewItem : BaseCancellationWorkflowViewItem
	{
		public string Title { get; set; }

		public string Description { get; set; }

		public string ButtonText { get; set; }

		public Action<CancellationLanreDorViewItem> Tapped { get; set; }
	}
}

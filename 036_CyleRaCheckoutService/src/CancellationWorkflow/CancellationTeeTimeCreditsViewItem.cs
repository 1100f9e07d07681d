/*
 * Item with a title, link text and a credit count stored as a long. Tapped receives the item back.
 */
using System;

namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationTeeTimeCreditsViewItem : BaseCancellationWorkflowViewItem
	{
		public string Title { get; set; }

		public string LinkText { get; set; }
		public long Credits { get; set; }

		public Action<CancellationTeeTimeCreditsViewItem> Tapped { get; set; }
	}
}

/*
 * Toast item pairing a CancellationStatusToast kind with text and link text. Tapped receives the
 * toast that was tapped.
 */
using System;

namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationStatusToastViewItem : BaseCancellationWorkflowViewItem
	{
		public CancellationStatusToast ToastType { get; set; }
		public string Title { get; set; }

		public string Description { get; set; }

		public string LinkText { get; set; }

		public Action<CancellationStatusToastViewItem> Tapped { get; set; }
	}
}

/*
 * Reusable field items for the cancellation workflow: drop-downs, label/value rows with one or two
 * columns, and refund rows. The players and reasons drop-downs add no members, so the view can
 * tell them apart only by type. The double-label and link variants each extend their base by one
 * member.
 */
using CyleRa.Checkout.Model.Reservation;
using System.Collections.Generic;
using System;

namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationDropDownFieldViewItem : BaseCancellationWorkflowViewItem
	{
		public string Label { get; set; }
		public string DefaultValue { get; set; }
		public string SelectedValue { get; set; }
		/// <summary>
		/// Enabled by default, so callers must opt out explicitly.
		/// </summary>
		public bool IsEnabled { get; set; } = true;
		public IList<string> Items { get; set; }
		/// <summary>
		/// The handler gets the chosen string first, then the drop-down item it came from.
		/// </summary>
		public Action<string, CancellationDropDownFieldViewItem> Selected { get; set; }

		public bool IsInvalid { get; set; }
	}

	public class CancellationPlayersDropDownViewItem : CancellationDropDownFieldViewItem
	{
	}

	public class CancellationReasonsDropDownViewItem : CancellationDropDownFieldViewItem
	{
	}

	/// <summary>
	/// Plain label/value pair that is not a view item itself; the label field items hold it.
	/// </summary>
	public class CancellationLabelField
	{
		public string Label { get; set; }
		public string Value { get; set; }
	}

	public class CancellationLabelFieldViewItem : BaseCancellationWorkflowViewItem
	{
		public CancellationLabelField LeftField { get; set; }
	}

	public class CancellationDoubleLabelFieldViewItem : CancellationLabelFieldViewItem
	{
		public CancellationLabelField RightField { get; set; }
	}

	public class CancellationRefundDetailViewItem : BaseCancellationWorkflowViewItem
	{
		public string Title { get; set; }

		public string Amount { get; set; }
		public string Description { get; set; }

		/// <summary>
		/// Carries the DistributionType model value alongside the preformatted Amount string.
		/// </summary>
		public DistributionType DistributionType { get; set; }
	}

	public class CancellationRefundDetailLinkViewItem : CancellationRefundDetailViewItem
	{
		public Action<CancellationRefundDetailViewItem> Tapped { get; set; }
	}
}

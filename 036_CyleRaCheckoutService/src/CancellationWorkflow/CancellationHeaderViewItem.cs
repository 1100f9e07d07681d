/*
 * Header items with title and description text plus font sizes. The two subclasses differ only in
 * the sizes their constructors preset.
 */
namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationHeaderViewItem : BaseCancellationWorkflowViewItem
	{
		public string Title { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// These stay 0 unless a subclass constructor or a caller sets them.
		/// </summary>
		public int TitleTextSize { get; set; }
		public int DescriptionTextSize { get; set; }
	}

	public class CancellationDetailsHeaderViewItem : CancellationHeaderViewItem
	{
		public CancellationDetailsHeaderViewItem()
		{
			// A details header uses a larger title (18) than a course header (16).
			TitleTextSize = 18;
			DescriptionTextSize = 12;
		}
	}

	public class CancellationCourseHeaderViewItem : CancellationHeaderViewItem
	{
		public CancellationCourseHeaderViewItem()
		{
			TitleTextSize = 16;
			DescriptionTextSize = 14;
		}
	}
}

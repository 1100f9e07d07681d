/*
 * Defines the rows for the competition confirmation screen and the competition detail screen. All
 * of them share title and detail text, so one list of the base type can mix headers, icon rows,
 * spacers and detail blocks, which the view tells apart by concrete type.
 */
namespace CyleRa.Compete.Features.Competitions.ViewModels
{
	#region Confirmation Screen

	public class BaseCompConfirmDetailItem
	{
		public string TitleText { get; set; }

		public string DetailText { get; set; }
	}

	public class CompConfirmHeaderImageItem : BaseCompConfirmDetailItem
	{
		public string CourseImageUrl { get; set; }
	}

	public class CompConfirmItem : BaseCompConfirmDetailItem
	{
		public CompDetailIcon CompDetailIcon { get; set; }
	}

	/// <summary>
	/// This type and the next add no members; they exist only so the view can tell the rows apart
	/// by type.
	/// </summary>
	public class CompConfirmDatesItem : CompConfirmItem { }

	public class CompConfirmTitleItem : CompConfirmItem { }

	/// <summary>
	/// The confirm view model uses a height of 20 between the competition type row and the details
	/// heading, and leaves the inherited texts unset.
	/// </summary>
	public class CompConfirmSpaceItem : BaseCompConfirmDetailItem
	{
		public int Height { get; set; }
	}

	#endregion Confirmation Screen

	#region Details

	public class CompetitionDetailLocationItem : BaseCompConfirmDetailItem
	{
		public string UserPhotoUrl { get; set; }

		public string UserFullName { get; set; }

		public string FullNameInitials { get; set; }

		public string CompetitionName { get; set; }

		public string FacilityName { get; set; }

		public string FacilityAddress { get; set; }

		/// <summary>
		/// The name is spelled as it stands here; renaming it would break any binding to it.
		/// </summary>
		public string CompettitonType { get; set; }

		public string CompetitionDates { get; set; }
	}

	public class CompetitionDetailsItem : BaseCompConfirmDetailItem
	{
		/// <summary>
		/// This is a count, unlike the other fields, which are already formatted strings.
		/// </summary>
		public int Players { get; set; }

		public string EntryFee { get; set; }

		public string RoundType { get; set; }

		public string Handicap { get; set; }

		public string PayoutType { get; set; }

		public string PayoutDescription { get; set; }

		public string Notes { get; set; }
	}

	#endregion Details
}

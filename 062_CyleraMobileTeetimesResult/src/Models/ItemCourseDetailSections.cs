using System;

namespace Cylera.Mobile.TeetimesResult.Models
{
	public class ItemCourseInformation : ItemCourseDetailBase
	{
		public override int Type => 3;

		public string Information { get; set; }
	}

	public class ItemMapCourseDetail : ItemCourseDetailBase
	{
		public override int Type => 4;

		public string CourseName { get; set; }

		public string Address { get; set; }

		public double? Latitude { get; set; }

		public double? Longitude { get; set; }
	}

	public class ItemAdSection : ItemCourseDetailBase
	{
		public override int Type => 5;
	}

	public class ItemReviewSummaryCourseDetail : ItemCourseDetailBase
	{
		public override int Type => 6;

		public int ReviewCount { get; set; }

		public decimal CourseRating { get; set; }

		public double OverallRating { get; set; }

		public double ValueRating { get; set; }

		public double PaceofPlayRating { get; set; }

		public double StaffFriendlinessRating { get; set; }

		public double CourseLayoutRating { get; set; }

		public double CourseConditionRating { get; set; }

		public FilterOptions FilterBy { get; set; }
	}

	public class ItemReviewCourseDetail : ItemCourseDetailBase
	{
		public override int Type => 7;

		public string UserName { get; set; }

		public DateTime ReviewDate { get; set; }

		public int Rating { get; set; }

		public string ReviewTitle { get; set; }

		public string ReviewText { get; set; }

		public int ProductReviewID { get; set; }

		public DateTime? DateOfPlay { get; set; }

		public bool? IsRecommended { get; set; }

		public bool? VerifiedPurchaser { get; set; }
	}
}

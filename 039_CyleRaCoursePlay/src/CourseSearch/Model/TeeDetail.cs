/*
 * A data contract for one tee: its name and colour, its course rating and slope split by gender,
 * and yardages per hole, per nine and in total. Each JSON name is mapped explicitly, so the C#
 * names can differ from it.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.CourseSearch.Model
{
	[DataContract]
	public class TeeDetail
	{
		[DataMember(Name = "ratingMen")]
		public float RatingMen { get; set; }

		[DataMember(Name = "ratingWomen")]
		public float RatingWomen { get; set; }

		/// <summary>
		/// SlopeInfo reads SlopeMen and SlopeWomen and falls back to 0 when it has no tee.
		/// </summary>
		[DataMember(Name = "slopeMen")]
		public int SlopeMen { get; set; }

		[DataMember(Name = "slopeWomen")]
		public int SlopeWomen { get; set; }

		[DataMember(Name = "teeColorName")]
		public string ColorName { get; set; }

		[DataMember(Name = "teeColorValue")]
		public string ColorValue { get; set; }

		[DataMember(Name = "teeName")]
		public string Name { get; set; }

		[DataMember(Name = "ydsHole")]
		public int[] YardageHole { get; set; }

		[DataMember(Name = "ydsTotal")]
		public int YardageTotal { get; set; }

		[DataMember(Name = "yds1to9")]
		public int Yardage1to9 { get; set; }

		[DataMember(Name = "yds10to18")]
		public int Yardage10to18 { get; set; }

		[DataMember(Name = "yds1to18")]
		public int Yardage1to18 { get; set; }
	}
}

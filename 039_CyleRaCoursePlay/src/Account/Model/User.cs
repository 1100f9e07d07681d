/*
 * A data contract for an account user that maps camel-case JSON names onto properties. Its numeric
 * and flag fields are nullable, so a member missing from the payload stays null instead of taking
 * a default.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Account.Model
{
	[DataContract]
	public class User
	{
		/// <summary>
		/// The JSON name keeps the "is" prefix that the C# property drops.
		/// </summary>
		[DataMember(Name = "isHandicapCalculated")]
		public bool? HandicapCalculated { get; set; }

		[DataMember(Name = "id")]
		public int? Id { get; set; }

		[DataMember(Name = "cyleRaUserId")]
		public string CyleRaUserId { get; set; }

		[DataMember(Name = "handicap")]
		public double? Handicap { get; set; }

		[DataMember(Name = "bypassSubscriptionCheck")]
		public bool? BypassSubscriptionCheck { get; set; }

		[DataMember(Name = "putts")]
		public float? Putts { get; set; }

		[DataMember(Name = "fairway")]
		public float? Fairway { get; set; }

		[DataMember(Name = "gir")]
		public float? Gir { get; set; }

        [DataMember(Name = "photoUrl")]
        public string PhotoUrl { get; set; }
    }
}

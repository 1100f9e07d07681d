/*
 * Each EnumMember value sets the text used when the gender is serialized.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay
{
	public enum ScoringGender
	{
		[EnumMember(Value="Male")]
		Male,
		[EnumMember(Value="Female")]
		Female
	}
}

/*
 * Round lengths numbered from one; a zero value is not a named member.
 */
namespace CyleRa.Compete.CoursePlay.Models
{
	public enum RoundType
	{
		NineHoles = 1,
		EighteenHoles = 2,
	}
}

/*
 * Side game kinds numbered one to five, leaving zero unnamed.
 */
namespace CyleRa.Compete.CoursePlay.Models
{
	public enum SideGameChallengeType
	{
		Round = 1,
		Custom = 2,
		SkinsOriginal = 3,
		SkinsDotCom = 4,
		NonAssisted = 5,
	}
}

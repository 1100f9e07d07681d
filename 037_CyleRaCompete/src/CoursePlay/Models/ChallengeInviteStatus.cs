/*
 * Invite states numbered from one, so the zero default matches no named member.
 */
namespace CyleRa.Compete.CoursePlay.Models
{
	public enum ChallengeInviteStatus
	{
		Declined = 1,
		Accepted = 2,
		Invited = 3,
	}
}

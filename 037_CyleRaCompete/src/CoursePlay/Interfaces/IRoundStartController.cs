using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.CoursePlay.Interfaces
{
	public interface IRoundStartController
	{
		void ContinueToRoundScoring();

		/// <summary>
		/// Group rounds are identified by player round id. Competition rounds take the full
		/// competition detail.
		/// </summary>
		void SetupGroupScoringRound(int playerRoundId, IRoundConfiguration roundConfig);

		void SetupCompetitionRound(CompetitionDetail competition, IRoundConfiguration roundConfig);

		/// <summary>
		/// Opens the join screen of an outing's round for the invited golfer.
		/// </summary>
		void JoinGolfOutingRound(int outingId, int outingRoundId, System.Guid inviteeId);
	}
}

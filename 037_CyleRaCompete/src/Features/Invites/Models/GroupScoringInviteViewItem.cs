using System;
using System.Linq;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;

namespace CyleRa.Compete.Features.Invites.Models
{
	public class GroupScoringInviteViewItem : InviteViewItem
	{
		public override int Priority => 2;
		/// <summary>
		/// A golf outing's invite shows the course and tee time of the outing's first round.
		/// </summary>
		GolfOutingRoundSummary OutingRound => (this.Value as GolfOutingInvite)?.GolfOutingDetail?.RoundSummariesPaginated?.Items?.FirstOrDefault();
		public string CourseName => (this.Value as SharedScorecardInvite)?.GolfCourse?.CourseName ?? OutingRound?.GolfCourseSummary?.CourseName ?? string.Empty;
		/// <summary>
		/// Can be null because no fallback is applied.
		/// </summary>
		public string CourseAddress => (this.Value as SharedScorecardInvite)?.GolfCourse?.Address?.GetAddress() ?? OutingRound?.GolfCourseSummary?.Address?.GetAddress();
		public string CourseImage => (this.Value as SharedScorecardInvite)?.GolfCourse?.GolfFacilityImageMedium ?? OutingRound?.GolfCourseSummary?.ThumbnailUrl ?? CompetitionUtil.DefaulCourseImage;
		/// <summary>
		/// Creation time (an outing's tee time) is converted to local time. In a custom format "/"
		/// is replaced by the current culture's date separator.
		/// </summary>
		public string Date => ((this.Value as SharedScorecardInvite)?.CreatedOnUtc ?? OutingRound?.TeeTimeUtc)?.ToLocalTime().ToString("MM/dd/yy") ?? string.Empty;
		/// <summary>
		/// False when Value is not a SharedScorecardInvite or scoring is still in progress.
		/// </summary>
		public bool IsScoringCompleted => (this.Value as SharedScorecardInvite)?.SharedScorecardGameStatus == SharedScorecardGameStatus.ScoringComplete;
		internal Action AcceptInviteAction { get; set; }
		internal Action DeclineInviteAction { get; set; }
		public override void PrimaryAction() => AcceptInviteAction?.Invoke();
		public override void SecundaryAction() => DeclineInviteAction?.Invoke();
	}
}

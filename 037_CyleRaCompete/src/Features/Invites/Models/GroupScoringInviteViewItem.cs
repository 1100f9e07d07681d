using System;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;

namespace CyleRa.Compete.Features.Invites.Models
{
	public class GroupScoringInviteViewItem : InviteViewItem
	{
		public override int Priority => 2;
		public string CourseName => (this.Value as SharedScorecardInvite)?.GolfCourse?.CourseName ?? string.Empty;
		/// <summary>
		/// Can be null because no fallback is applied.
		/// </summary>
		public string CourseAddress => (this.Value as SharedScorecardInvite)?.GolfCourse?.Address?.GetAddress();
		public string CourseImage => (this.Value as SharedScorecardInvite)?.GolfCourse?.GolfFacilityImageMedium ?? CompetitionUtil.DefaulCourseImage;
		/// <summary>
		/// Creation time is converted to local time. In a custom format "/" is replaced by the
		/// current culture's date separator.
		/// </summary>
		public string Date => (this.Value as SharedScorecardInvite)?.CreatedOnUtc.ToLocalTime().ToString("MM/dd/yy") ?? string.Empty;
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

/*
 * Invite list item for a competition invite, reading its display text from the wrapped value. Each
 * derived property goes through an as-cast to CompetitionInvite and uses only the first course. A
 * value of another type therefore gives empty name strings, a null address and the default course
 * image. The accept and decline actions are assigned inside the assembly and run by the primary
 * and secondary actions.
 */
using System;
using System.Linq;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;

namespace CyleRa.Compete.Features.Invites.Models
{
	public class CompetitionInviteViewItem : InviteViewItem
	{
		public string CompetitionName => (this.Value as CompetitionInvite)?.CompetitionSummary?.Title ?? string.Empty;
		public string CourseName => (this.Value as CompetitionInvite)?.CompetitionSummary?.Courses?.FirstOrDefault()?.CourseName ?? string.Empty;
		public string CourseAddress => (this.Value as CompetitionInvite)?.CompetitionSummary?.Courses?.FirstOrDefault()?.Address?.GetAddress();
		public string CourseImage => (this.Value as CompetitionInvite)?.CompetitionSummary?.Courses?.FirstOrDefault()?.GolfFacilityImageMedium ?? CompetitionUtil.DefaulCourseImage;
		public string Dates { get; set; }
		public string EntryFee { get; set; }
		public override int Priority => 1;
		internal Action AcceptInviteAction { get; set; }
		internal Action DeclineInviteAction { get; set; }
		public override void PrimaryAction() => AcceptInviteAction?.Invoke();
		public override void SecundaryAction() => DeclineInviteAction?.Invoke();
	}
}

/*
 * Section header for group play invites, with priority 2. Shared scorecard invites and golf outing
 * invites both appear under it.
 */
namespace CyleRa.Compete.Features.Invites.Models
{
    public class GroupScoringInviteHeaderViewItem : InviteHeaderViewItem
    {
        #region Props

        public override string Title => "Group Play Invites";
        public override int Priority => 2;

        #endregion
    }
}

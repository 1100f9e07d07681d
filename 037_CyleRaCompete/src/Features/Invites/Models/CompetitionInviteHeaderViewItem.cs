/*
 * Section header for competition invites; it is sorted first, with priority 1.
 */
namespace CyleRa.Compete.Features.Invites.Models
{
    public class CompetitionInviteHeaderViewItem : InviteHeaderViewItem
    {
        #region Props

        public override string Title => "Competition Invites";
        public override int Priority => 1;

        #endregion
    }
}

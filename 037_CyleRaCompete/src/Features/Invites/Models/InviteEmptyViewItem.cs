/*
 * Empty-state list item with a fixed title and subtitle and priority 1. It is shown alone when the
 * invitation list is null or empty.
 */
namespace CyleRa.Compete.Features.Invites.Models
{
    public class InviteEmptyViewItem : Compete.Base.Models.ViewItem, IInvitePriority
    {
        #region Props

        public string Title => "You don't have any pending invitations";
        public string SubTitle => "Check again later to view friend request and competition invites.";
        public int Priority => 1;

        #endregion
    }
}

/*
 * Section header for friend requests; with priority 3 it sorts after the competition and group
 * play headers.
 */
namespace CyleRa.Compete.Features.Invites.Models
{
    public class FriendRequestHeaderViewItem : InviteHeaderViewItem
    {
        #region Props

        public override string Title => "Friend Requests";
        public override int Priority => 3;

        #endregion
    }
}

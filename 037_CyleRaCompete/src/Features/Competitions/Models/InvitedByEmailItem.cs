/*
 * Invite row for someone invited by email address.
 */
namespace CyleRa.Compete.Features.Competitions.Models
{
    public class InvitedByEmailItem : BaseInviteItem
    {
        public string Email { get; set; }
    }
}

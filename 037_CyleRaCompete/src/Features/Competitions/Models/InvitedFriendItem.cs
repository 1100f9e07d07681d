/*
 * Invite row for an invited friend, holding their customer id, image URL, full name, address and
 * handicap text.
 */
namespace CyleRa.Compete.Features.Competitions.Models
{
    public class InvitedFriendItem : BaseInviteItem
    {
        public string CustomerId { get; set; }
        public string ImageUrl { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public string Hcp { get; set; }
    }
}

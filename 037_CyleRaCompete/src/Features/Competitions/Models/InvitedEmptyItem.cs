/*
 * Invite row that shows a message instead of a person.
 */
namespace CyleRa.Compete.Features.Competitions.Models
{
    public class InvitedEmptyItem : BaseInviteItem
    {
        public string Message { get; set; }
    }
}

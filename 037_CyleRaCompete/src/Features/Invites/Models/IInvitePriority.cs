namespace CyleRa.Compete.Features.Invites.Models
{
    /// <summary>
    /// Where an invitations row sorts: lower values come first.
    /// </summary>
    public interface IInvitePriority
    {
        int Priority { get; }
    }
}

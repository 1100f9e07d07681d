/*
 * Relation of a user to an invite; None (0), also named NoParticipation, is the default.
 */
namespace Cylera.Social.Model.Services.Common
{
    public enum InviteOwnership
    {
        None = 0,
        IsOwner = 1,
        IsInvitee = 2,
        NoParticipation = None
    }
}

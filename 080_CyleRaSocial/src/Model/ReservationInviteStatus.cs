/*
 * Byte-sized invite states counted up from Pending (0) to Invited (7). Denied and Declined equal
 * Rejected (2), and InviteMarkedForRemoval equals Revoked (3).
 */
namespace Cylera.Social.Model
{
    public enum ReservationInviteStatus : byte
    {
        Pending = 0,
        Accepted,
        Rejected,
        Revoked,
        Cancelled,
        Expired,
        Full,
        Invited,
        Denied = Rejected,
        Declined = Rejected,
        InviteMarkedForRemoval = Revoked
    }
}

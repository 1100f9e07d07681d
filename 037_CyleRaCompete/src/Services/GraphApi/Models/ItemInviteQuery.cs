using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Compete.Services.GraphApi.Models
{
    /// <summary>
    /// Used for search Invite in GraphApi
    /// </summary>
    public class ItemInviteQuery : SearchQuery
    {
        /// <summary>
        /// Filter by a qualifying invite type
        /// </summary>
        public InviteType InviteType { get; set; } = default;

        /// <summary>
        /// Filter by a qualifying reference id for the given InviteType.
        /// (i.e. A course id, Round id, etc.)
        /// </summary>
        public int ReferenceId { get; set; } = default;

        /// <summary>
        /// Filter by a qualifying invite statuses.
        /// </summary>
        public InviteStatus[] InviteStatuses { get; set; } = default;
    }
}

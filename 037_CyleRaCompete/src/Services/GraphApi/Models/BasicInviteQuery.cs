namespace CyleRa.Compete.Services.GraphApi.Models
{
    using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

    /// <summary>
    /// Query object used for searching invites.  Used to fetch invites for packages, the pro shop employee screen, and player event invites
    /// </summary>
    public class BasicInviteQuery : SearchQuery
    {
        /// <summary>
        /// Gets or sets whether or not expired events are included
        /// </summary>
        public bool IncludeExpired { get; set; }

        /// <summary>
        /// Gets or sets the type of invites to be included in the search results
        /// </summary>
        public InviteType[] InviteTypes { get; set; }

        /// <summary>
        /// Gets or sets the statuses of invites to be included in the search results
        /// </summary>
        public InviteStatus[] InviteStatuses { get; set; }
    }
}

using CyleRa.Social.Media;
using Cylera.Social.Model;
using Splat;


namespace CyleRa.Social.ViewModels.SearchFriend
{
    /// <summary>
    /// Enumerated type to represent
    /// specific item types that can occur in a search.
    /// </summary>
    public enum SearchItemActionType
    {
        /// <summary>
        /// Details opens the profile, FriendRequest allows sending a request, Pending marks one
        /// already sent.
        /// </summary>
        Details,
        FriendRequest,
        Pending,
        AddFriend = FriendRequest,
    }
}

using CyleRa.Compete.SocialService;
using CyleRa.Social.ViewModels.Friends;
using Cylera.Social.Model;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// The friends of a profile (the "FriendProfileId" argument; the player's own when absent).
    /// A friend opens their public profile; "find friends" opens the friend search.
    /// </summary>
    public class FriendListViewFragment : BaseCompeteFriendFragment
    {
        private IFriendsServiceProvider serviceProvider;

        protected override IFriendsServiceProvider ServiceProvider => serviceProvider ??= new FriendsServiceProvider();

        public override int ResultsPerPage { get; protected set; } = 20;

        public static FriendListViewFragment NewInstance() => new FriendListViewFragment();

        public override void ShowProfile(ProfileDetails profile)
        {
            CompetePublicProfileActivity.ShowPublicProfile(Context, profile.ProfileId);
        }

        public override void ShowFindFriends()
        {
            SearchFriendActivity.Show(Context);
        }
    }
}

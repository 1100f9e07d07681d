using CyleRa.Social.ViewModels.FriendSuggestions;
using CyleRa.Social.ViewModels.SearchFriend;
using CyleRa.Mobile.Social.Droid.SearchFriend;
using CyleRa.Compete.SocialService;
using Cylera.Social.Model;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class SearchGnFriendViewFragment : BaseSearchGnFriendViewFragment
    {
        private ISearchGnFriendServiceProvider serviceProvider;

        private IFriendSuggestionsServiceProvider friendSuggestionsServiceProvider;

        /// <summary>
        /// Providers are created lazily on first access and then reused for the fragment's
        /// lifetime.
        /// </summary>
        public override ISearchGnFriendServiceProvider ServiceProvider
            => serviceProvider ??= new SearchGnFriendServiceProvider();

        public override IFriendSuggestionsServiceProvider FriendSuggestionsServiceProvider
            => friendSuggestionsServiceProvider ??= new FriendSuggestionsServiceProvider();

        /// <summary>
        /// Only the profile id is passed, so the public profile screen loads the full profile
        /// itself.
        /// </summary>
        public override void OnItemSelected(ProfileDetails profileSummary)
        {
            // We need to pass on the profile_id to avoid double calls where depending on how you search profile_id is not being returned
            CompetePublicProfileActivity.ShowPublicProfile(Context, profileSummary.ProfileId);
        }

    }
}

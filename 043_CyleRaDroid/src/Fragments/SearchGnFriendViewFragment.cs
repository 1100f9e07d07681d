/*
 * Friend-search tab that creates its search and suggestion providers on first use, opens a public
 * profile when a result is picked, and reports the friend-search screen to analytics.
 */
using CyleRa.Mobile.Social.Droid.SearchFriend;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.FriendSuggestions;
using CyleRa.Social.ViewModels.SearchFriend;
using CyleRa.Droid.Social.ProfileScreen;
using CommonProvider = CyleRa.Business.Helpers.SearchFriend;
using CyleRa.Business;

namespace CyleRa.Droid.Fragments
{
    public class SearchGnFriendViewFragment : BaseSearchGnFriendViewFragment
    {
        private ISearchGnFriendServiceProvider serviceProvider;
        private IFriendSuggestionsServiceProvider friendSuggestionsServiceProvider;

        /// <summary>
        /// Each provider is created on first access and reused afterwards.
        /// </summary>
        public override ISearchGnFriendServiceProvider ServiceProvider => this.serviceProvider ?? (this.serviceProvider = new CommonProvider.SearchGnFriendServiceProvider());
        public override IFriendSuggestionsServiceProvider FriendSuggestionsServiceProvider => this.friendSuggestionsServiceProvider ?? (this.friendSuggestionsServiceProvider = new CommonProvider.FriendSuggestionsServiceProvider());

        public override void OnItemSelected(ProfileDetails profileSummary)
        {
            // Opens the public profile of the selected result by its ProfileId.
            PublicProfileActivity.Show(Context, profileSummary.ProfileId);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Reports on every start, in addition to the report made by the UserVisibleHint
            // setter.
            OnViewVisible();
        }

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                // Reports each time the hint is set to true, including repeated true assignments.
                if (base.UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }

        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportFriendSearchScreen();
        }

    }
}

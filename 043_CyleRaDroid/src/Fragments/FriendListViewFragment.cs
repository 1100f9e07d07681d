/*
 * Adapts the shared friend-list fragment to this app. It creates its friends service provider on
 * demand, fixes the page size at 200, and reports a screen-view analytics event on resume. Profile
 * taps open the public profile screen, and the find-friends action opens the FindFriends feature.
 */
using System;
using Cylera.Social.Model;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.Helpers.SearchFriend;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Social.ProfileScreen;
using CyleRa.Social.Droid.Friends;
using CyleRa.Social.ViewModels.Friends;

namespace CyleRa.Droid.Fragments
{
    public class FriendListViewFragment : BaseFriendFragment, IFeatureFragment
    {
        #region Feature 
        public GnFeatureZone Zone { get; set; }
        #endregion

        private FriendsServiceProvider serviceProvider;

        /// <summary>
        /// The provider is created on first access and reused afterwards, so every base-class call
        /// shares one instance.
        /// </summary>
        protected override IFriendsServiceProvider ServiceProvider => serviceProvider ?? (serviceProvider = new FriendsServiceProvider());

        public sealed override int ResultsPerPage { get; protected set; } = 200;

        public override void OnResume()
        {
            base.OnResume();
            // The report is skipped whenever a nonzero selection limit is set. The flag passed is
            // true when FriendProfileId has no value.
            if(SelectionMaxCount == 0)
                AppAnalytics.ReportFriendListScreen(!FriendProfileId.HasValue);
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnSaveBtnClicked(object sender, EventArgs e)
        {
            base.OnSaveBtnClicked(sender, e);
        }

        public override void ShowProfile(ProfileDetails profile)
        {
            PublicProfileActivity.Show(this.Context, profile.ProfileId);
        }

        public override void ShowFindFriends() => FeatureExtensions.ShowFeature(GnFeatureType.FindFriends, this.Context);
    }

}

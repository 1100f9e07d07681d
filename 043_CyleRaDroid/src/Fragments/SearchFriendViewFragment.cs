/*
 * Friend-search screen that gives the base class three tabs: in-app friend search, contacts and
 * Facebook. Its lifecycle overrides only call the base methods.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using CyleRa.Business.Features;
using CyleRa.Mobile.Social.Droid.SearchFriend;

namespace CyleRa.Droid.Fragments
{
    public class SearchFriendViewFragment : BaseSearchFriendViewFragment, CyleRa.Droid.Setup.IFeatureFragment
    {
        public GnFeatureZone Zone { get; set; }

        public static SearchFriendViewFragment NewInstance()
        {
            var frag = new SearchFriendViewFragment();
            return frag;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Builds new tab fragments on each call, listed in the order they are handed to the base
        /// class.
        /// </summary>
        protected override IList<BaseSearchFriendTabViewFragment> CreateTabs()
        {
            return new List<BaseSearchFriendTabViewFragment>()
            {
                new SearchGnFriendViewFragment(),
                new SearchContactsViewFragment(),
                new SearchFacebookViewFragment()
            };
        }
    }
}

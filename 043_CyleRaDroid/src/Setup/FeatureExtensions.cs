using System.Linq;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.Services.Features;
using CyleRa.Droid.AboutPage;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.FacilitySearch;
using CyleRa.Droid.Inbox;
using CyleRa.Droid.Membership.MembershipInfo;
using CyleRa.Droid.OnlineStore.Fragments.GiftCertificates;
using CyleRa.Droid.OnlineStore.Fragments.Membership;
using CyleRa.Droid.QuickLinks;
using CyleRa.Droid.SmartPlay.OrderHistory;

namespace CyleRa.Droid.Setup
{
    /// <summary>
    /// Opens a feature's screen: the fragment that shows it in a tab or in the feature container,
    /// or the activity it has of its own.
    /// </summary>
    public static class FeatureExtensions
    {
        /// <summary>
        /// Null for a feature that has no screen of its own.
        /// </summary>
        public static Fragment GetFragment(this GnFeatureItemBase feature, Context context, Bundle args)
        {
            var fragment = CreateFragment(feature, context);
            if (fragment == null) return null;

            // The store's tabs hand their facility ids to the list they show.
            if (fragment is MembershipsFragment || fragment is GiftCertificatesFragment)
            {
                var facilityIds = (feature as GnFeatureItemMemberships)?.FacilityIds ?? (feature as GnFeatureItemGiftCertificates)?.FacilityIds;
                args = args ?? new Bundle();
                args.PutIntArray(MembershipsFragment.FacilityIdsKey, facilityIds?.ToArray());
            }
            if (args != null)
            {
                fragment.Arguments = args;
            }
            if (fragment is IFeatureFragment featureFragment)
            {
                featureFragment.Zone = feature.Zone;
            }
            return fragment;
        }

        public static void ShowFeature(this Context context, GnFeatureType type, Bundle args = null)
            => ShowFeature(type, context, args);

        public static void ShowFeature(this GnFeatureType type, Context context, Bundle args = null)
        {
            var feature = Locator.Get<IFeatureService>().GetFeatureByType(type) ?? new GnFeatureItem(0, type, GnFeatureZone.None);
            feature.ShowFeature(context, args);
        }

        /// <summary>
        /// A feature with an activity of its own starts it; any other is shown in the fragment
        /// container of the activity in front, over what it showed (Back returns to it).
        /// </summary>
        public static void ShowFeature(this GnFeatureItemBase feature, Context context, Bundle args = null)
        {
            switch (feature.Type)
            {
                case GnFeatureType.OnlineStore:
                    // The store's tab and facility ids in args become the extras its activity reads.
                    context.StartActivity(new Intent(context, typeof(OnlineStore.OnlineStoreActivity)).PutExtras(args ?? new Bundle()));
                    return;
                case GnFeatureType.UserMemberships:
                    MembershipInfoActivity.Show(context);
                    return;
                case GnFeatureType.Inbox:
                    InboxActivity.Show(context, 0);
                    return;
                case GnFeatureType.FacilitySearch:
                    FacilitySearchCourseAppActivity.Show(context);
                    return;
                case GnFeatureType.GnVip:
                    context.StartActivity(new Intent(context, typeof(CyleRaVIP.VipLandingActivity)));
                    return;
            }
            var fragment = feature.GetFragment(context, args);
            if (fragment != null && context is FragmentActivity activity)
            {
                // Screens not of this app (the social profile) hold their fragments in the window's content.
                var containerId = (activity as CourseAppsBaseActivity)?.FragmentContainerId ?? Android.Resource.Id.Content;
                activity.SupportFragmentManager.BeginTransaction()
                    .Replace(containerId, fragment)
                    .AddToBackStack(feature.Type.ToString())
                    .Commit();
            }
        }

        private static Fragment CreateFragment(GnFeatureItemBase feature, Context context)
        {
            switch (feature.Type)
            {
                case GnFeatureType.About:
                    return new AboutPageFragment();
                case GnFeatureType.Debug:
                    return new TestFeatureActivationFragment();
                case GnFeatureType.Advertisement:
                    return AdFragment.NewInstance(context);
                case GnFeatureType.Gps:
                    return GpsLandingFragment.NewInstance();
                case GnFeatureType.SolviTro:
                case GnFeatureType.SolviTroPrefCenter:
                    return SolviTroFragment.NewInstance();
                case GnFeatureType.ElreLixRewards: return new Rewards.ElreLixRewards();
                case GnFeatureType.Favorites: return new Fragments.Subnavigation.CourseFavoritesFragment();
                case GnFeatureType.FindFriends: return SearchFriendViewFragment.NewInstance();
                case GnFeatureType.FriendsList: return new FriendListViewFragment();
                case GnFeatureType.Search: return SearchFragment.NewInstance();
                case GnFeatureType.Reservations: return new ReservationsFragment();
                case GnFeatureType.ManagePayments: return new PaymentManagerFragment();
                case GnFeatureType.SmartPlayEvriVik: return SmartPlay.LandingPageFragment.NewInstance();
                case GnFeatureType.Rewards: return RewardsDashboardFragment.NewInstance();
                case GnFeatureType.Home: return new HomeFragment();
                case GnFeatureType.Memberships: return new MembershipsFragment();
                case GnFeatureType.GiftCertificates: return new GiftCertificatesFragment();
                case GnFeatureType.Friends: return new FriendListViewFragment();
                case GnFeatureType.SmartPlayOrders: return OrderHistoryFragment.NewInstance();
                case GnFeatureType.UrlMoreItem:
                // A tee-times site configured as a feature is a page of its own.
                case GnFeatureType.TeeTimes:
                    var urlItem = feature as GnFeatureUrlItem;
                    return new UrlWebFragment { Url = urlItem?.Url, Title = feature.Label };
                default:
                    return null;
            }
        }
    }
}

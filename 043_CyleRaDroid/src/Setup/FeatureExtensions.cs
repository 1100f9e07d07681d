using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.Services.Features;
using CyleRa.Droid.AboutPage;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.QuickLinks;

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
            var fragment = CreateFragment(feature.Type, context);
            if (fragment == null) return null;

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

        /// <summary>
        /// A feature with an activity of its own starts it; any other is shown in the feature
        /// container of the activity in front, over what it showed (Back returns to it).
        /// </summary>
        public static void ShowFeature(this GnFeatureType type, Context context, Bundle args = null)
        {
            if (type == GnFeatureType.OnlineStore)
            {
                // The store's tab and facility ids in args become the extras its activity reads.
                context.StartActivity(new Intent(context, typeof(OnlineStore.OnlineStoreActivity)).PutExtras(args ?? new Bundle()));
                return;
            }
            var feature = Locator.Get<IFeatureService>().GetFeatureByType(type) ?? new GnFeatureItem(0, type, GnFeatureZone.None);
            var fragment = feature.GetFragment(context, args);
            if (fragment != null && context is BaseFeatureActivity activity)
            {
                activity.SupportFragmentManager.BeginTransaction()
                    .Replace(activity.FragmentContainerId, fragment)
                    .AddToBackStack(type.ToString())
                    .Commit();
            }
        }

        private static Fragment CreateFragment(GnFeatureType type, Context context)
        {
            switch (type)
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
                default:
                    return null;
            }
        }
    }
}

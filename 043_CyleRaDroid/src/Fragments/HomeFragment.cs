using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using CyleRa.Business.Features;
using CyleRa.Business.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments.Subnavigation;
using CyleRa.Droid.Setup;

namespace CyleRa.Droid.Fragments
{
    /// <summary>
    /// The home screen: quick links, favourite courses, activity and rewards, one section each at
    /// the positions HomeScreenConstant gives.
    /// </summary>
    public class HomeFragment : CourseAppsBaseFragment, IFeatureFragment
    {
        public GnFeatureZone Zone { get; set; }

        protected static readonly int[] SectionContainerIds =
        {
            Resource.Id.home_section_0, Resource.Id.home_section_1, Resource.Id.home_section_2, Resource.Id.home_section_3
        };

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_home, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (savedInstanceState != null) return;

            var sections = new Fragment[SectionContainerIds.Length];
            sections[HomeScreenConstant.QUICK_LINKS_POSITION] = new QuickLinksFragment();
            sections[HomeScreenConstant.FAVORITES_POSITION] = new CourseFavoritesFragment();
            sections[HomeScreenConstant.ACTIVITY_POSITION] = ActivityFragment.NewInstance();
            sections[HomeScreenConstant.REWARDS_POSITION] = RewardsDashboardFragment.NewInstance();

            var transaction = ChildFragmentManager.BeginTransaction();
            for (int position = 0; position < sections.Length; position++)
            {
                transaction.Replace(SectionContainerIds[position], sections[position]);
            }
            transaction.Commit();
        }
    }
}

using Android.OS;
using Android.Views;
using AndroidX.ViewPager2.Widget;
using CyleRa.Compete.Droid.Base;
using Google.Android.Material.Tabs;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// The personal profile screen CompetePersonalProfileActivity hosts full screen: the Profile,
    /// Activity and Friends pages of ProfilePagerAdapter under their tabs.
    /// </summary>
    public class CompetePersonalProfileFragment : BaseFragment
    {
        public static CompetePersonalProfileFragment NewInstance()
        {
            return new CompetePersonalProfileFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_compete_personal_profile, container, false);
            var pager = view.FindViewById<ViewPager2>(Resource.Id.profile_view_pager);
            pager.Adapter = new ProfilePagerAdapter(ChildFragmentManager, Lifecycle);
            new TabLayoutMediator(view.FindViewById<TabLayout>(Resource.Id.profile_tab_layout), pager, new CustomStrategy()).Attach();
            return view;
        }
    }
}

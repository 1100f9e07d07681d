using Android.OS;
using Android.Views;
using CyleRa.Compete.Droid.Base;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// The personal profile screen CompetePersonalProfileActivity hosts full screen.
    /// </summary>
    public class CompetePersonalProfileFragment : BaseFragment
    {
        public static CompetePersonalProfileFragment NewInstance()
        {
            return new CompetePersonalProfileFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_compete_personal_profile, container, false);
        }
    }
}

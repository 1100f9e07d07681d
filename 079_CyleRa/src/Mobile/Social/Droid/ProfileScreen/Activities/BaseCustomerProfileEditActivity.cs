/*
 * Base activity for profile editing screens. On first creation it reads an editing mode and a
 * default golf handicap from the intent extras, passes them to the fragment a subclass supplies,
 * and shows that fragment with PushFragment; a restored activity keeps its restored fragment.
 */
using Android.OS;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Activities
{
    public abstract class BaseCustomerProfileEditActivity : ProfileScreenActivity
    {
        public const string ProfileEditingModeExtra = "ProfileEditingModeExtra";
        public const string DefaultGolfHandicapExtra = "DefaultGolfHandicapExtra";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null)
            {
                return;
            }

            // GetInt and GetFloat return 0 for a missing key, so HasValue is false only when
            // Intent or Extras is null; a missing extra still sets mode 0 and handicap 0.
            var profileEditingMode = Intent?.Extras?.GetInt(ProfileEditingModeExtra, 0);
            var defaultGolfHandicap = Intent?.Extras?.GetFloat(DefaultGolfHandicapExtra, 0);

            var fragment = GetBaseCustomerProfileEditFragment();

            if (profileEditingMode.HasValue)
            {
                fragment.ProfileEditingMode = (CyleRa.Social.ViewModels.ProfileScreen.CustomerProfileEditingMode)profileEditingMode.Value;
            }

            if (defaultGolfHandicap.HasValue)
            {
                fragment.DefaultGolfHandicap = defaultGolfHandicap.Value;
            }

            PushFragment(fragment);
        }

        public abstract BaseCustomerProfileEditFragment GetBaseCustomerProfileEditFragment();
    }
}

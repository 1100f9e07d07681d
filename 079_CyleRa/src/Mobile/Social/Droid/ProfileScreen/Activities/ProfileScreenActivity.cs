/*
 * Hosting activity for the profile screens. It shows fragments in the window's content root and
 * keeps a back stack of them. The visible fragment gets the first chance to handle a back press.
 */
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Social.Droid.ProfileScreen;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Activities
{
    [Android.App.Activity(Label = "ProfileScreenActivity", Theme = "@style/AppTheme")]

    public class ProfileScreenActivity : BaseImageLoaderActivity
    {
        /// <summary>
        /// This is static and public, so every instance shares it and any code can change it; by
        /// default it is the platform content view id.
        /// </summary>
        public static int FragmentContainerId = Android.Resource.Id.Content;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public virtual void PushFragment(Fragment fragment)
        {
            var fragmentContainerId = FragmentContainerId;

            // The first fragment is added with no back stack entry, so pressing back on it leaves
            // the activity. Each later fragment replaces the current one and goes on the back
            // stack, so back returns to the fragment before it.
            if (SupportFragmentManager.FindFragmentById(fragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction()
                     .SetTransition(FragmentTransaction.TransitFragmentFade)
                     .Add(fragmentContainerId, fragment)
                     .Commit();
            }
            else
            {
                SupportFragmentManager.BeginTransaction()
                     .SetTransition(FragmentTransaction.TransitFragmentOpen)
                     .Replace(fragmentContainerId, fragment)
                     .AddToBackStack(null)
                     .Commit();
            }

        }

        public override void OnBackPressed()
        {
            var fragment = GetVisibleFragment();
            // A visible fragment that implements IOnBackPressedHandler and returns true consumes
            // the press; otherwise the base handling runs.
            if (fragment != null && fragment is IOnBackPressedHandler handler)
            {
                var handleResult = handler.HandleOnBackPress();
                if (handleResult)
                {
                    return;
                }
            }

            base.OnBackPressed();
        }

        /// <summary>
        /// Returns the first visible fragment in the manager's list order, or null when none is
        /// visible.
        /// </summary>
        public virtual Fragment GetVisibleFragment()
        {
            var fragmentManager = SupportFragmentManager;
            var fragments = fragmentManager?.Fragments;

            if (fragments != null)
            {
                foreach (var fragment in fragments)
                {
                    if (fragment != null && fragment.IsVisible)
                    {
                        return fragment;
                    }
                }
            }

            return null;
        }
    }
}

using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.App;

namespace CyleRa.Checkout.VIP.Droid
{
    /// <summary>
    /// Base activity for standalone membership screens; fragments are placed directly in the
    /// window's content view rather than a layout container.
    /// </summary>
    public abstract class BaseVipStandaloneActivity : AppCompatActivity
    {
        public static int FragmentContainerId = Android.Resource.Id.Content;

        // Show fragment one-off, e.g. when pushing a standalone activity
        public void SetFragment(Fragment fragment)
        {
            var rootLayoutId = FragmentContainerId;
            // The first fragment is added without a back stack entry, so pressing back from it
            // closes the activity instead of leaving an empty screen.
            if (SupportFragmentManager.FindFragmentById(rootLayoutId) == null)
            {
                SupportFragmentManager.BeginTransaction().Add(rootLayoutId, fragment).Commit();
            }
            else
            {
                SupportFragmentManager.BeginTransaction().Replace(rootLayoutId, fragment).Commit();
            }
        }

        // Push (replace) a new fragment into view as part of backstack
        public void PushFragment(Fragment fragment)
        {
            int containerId = FragmentContainerId;
            if (SupportFragmentManager.FindFragmentById(containerId) == null)
            {
                SetFragment(fragment);
            }
            else
            {
                // Later fragments go on the back stack so back returns to the previous fragment.
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(containerId, fragment)
                    .AddToBackStack(null)
                    .Commit();
            }
        }

        public override void OnBackPressed()
        {
            var flags = Window.Attributes.Flags;
            // Any window that is not touchable swallows back, whatever set the flag.
            if ((flags & WindowManagerFlags.NotTouchable) != 0)
            {
                // Page navigation is disabled during animatons and processing blocking events;
                // Do not allow user to navigate back because they can't and it causes crashes
                return;
            }
            base.OnBackPressed();
        }
    }
}

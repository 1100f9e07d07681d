/*
 * Declares an interface to add and remove an AndroidX fragment in a container and expose it with
 * its FragmentManager.
 */
using AndroidX.Fragment.App;

namespace CyleRa.Checkout.Droid.TeeTimeConfirmationView
{
    public interface IContainedFragmentProvider
    {
        void AddContainedFragment(Fragment containedFragment, int containerResourceId);
        void RemoveContainedFragment(Fragment containedFragment);

        Fragment ContainedFragment { get; }
        FragmentManager FragmentManager { get; }
    }
}

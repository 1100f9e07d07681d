/*
 * Declares two contracts. One exposes an ad fragment and a fragment manager, and adds or removes a
 * contained fragment in a container given by resource id. The other receives notifications when a
 * contained fragment is added or removed.
 */
using AndroidX.Fragment.App;

namespace CyleRa.Checkout.Droid.TeeTimeConfirmationView
{
    public interface IAdFragmentProvider
    {
        Fragment AdViewFragment { get; }

        FragmentManager FragmentManager { get; }

        void AddContainedAdFragment(Fragment containedFragment, int containerResourceId);

        void RemoveContainedAdFragment(Fragment containedFragment);
    }

    public interface IContainedFragmentHandler
    {
        void OnContainedFragmentAdded(Fragment containedFragment);

        void OnContainedFragmentRemoved(Fragment containedFragment);
    }
}

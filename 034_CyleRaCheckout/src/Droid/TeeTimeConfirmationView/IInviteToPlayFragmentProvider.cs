/*
 * Exposes an invite fragment and a fragment manager, and adds or removes a contained fragment in a
 * container given by resource id.
 */
using AndroidX.Fragment.App;

namespace CyleRa.Checkout.Droid.TeeTimeConfirmationView
{
    public interface IInviteToPlayFragmentProvider
    {
        Fragment InviteToPlayFragment { get; }

        FragmentManager FragmentManager { get; }

        void AddContainedFragment(Fragment containedFragment, int containerResourceId);

        void RemoveContainedFragment(Fragment containedFragment);
    }
}

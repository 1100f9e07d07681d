/*
 * Gives reward gauge code a host fragment, its fragment manager, and a way to add or remove child
 * fragments in a container.
 */
using AndroidX.Fragment.App;
using CyleRa.Business.Rewards.ViewModels;

namespace CyleRa.Droid.Rewards.Adapters
{
    public interface IRewardGaugeFragmentProvider
    {
        Fragment RewardGaugeViewFragment { get; }
        FragmentManager FragmentManager { get; }
        void AddContainedRewardGaugeFragment(Fragment containedFragment, int containerResourceId);
        void RemoveContainedRewardGaugeFragment(Fragment containedFragment);
    }
}

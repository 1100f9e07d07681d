using CyleRa.Business.Rewards.ViewManagers;
using CyleRa.Business.Rewards.ViewModels;

namespace CyleRa.Droid.Rewards
{
    /// <summary>
    /// Rewards screen backed by the ElreLix view model.
    /// </summary>
    public class ElreLixRewards : RewardsFragment
    {
        protected override RewardsViewModel CreateViewModel() => new ElreLixViewModel(this);
    }
}

/*
 * Shared abstract base type for every reward-list row; it holds no state.
 */
namespace CyleRa.Business.Rewards.Model.RewardItems
{
    public abstract class RewardItemBase
    {
        protected RewardItemBase()
        {
        }
    }
}

/*
 * Reward-list row for a progress gauge. The two point values arrive as preformatted strings. The
 * constructor does not check the range of the progress float.
 */
namespace CyleRa.Business.Rewards.Model.RewardItems
{
    public class RewardGaugeItem : RewardItemBase
    {
        public string RewardPoints { get; set; }
        public string RewardPointsOutOF { get; set; }
        public float ProgressPercentage { get; set; }

        public RewardGaugeItem(string rewardPoints,string rewardPointsOutOf,float progressPercentage)
        {
            RewardPoints = rewardPoints;
            RewardPointsOutOF = rewardPointsOutOf;
            ProgressPercentage = progressPercentage;
        }
    }
}

using System;

namespace CyleRa.Business.Rewards.Model.RewardItems
{
    /// <summary>
    /// The loyalty points total with its description and link text; a tap runs the click action.
    /// </summary>
    public class LoyaltyRewardPointsItem : RewardItemBase
    {
        protected Action clickAction;

        public string TotalPoints { get; set; }
        public string GPDescription { get; set; }
        public string ButtonText { get; set; }

        public LoyaltyRewardPointsItem(string totalPoints, string gpDescription, string buttonText, Action clickAction = null)
        {
            TotalPoints = totalPoints;
            GPDescription = gpDescription;
            ButtonText = buttonText;
            this.clickAction = clickAction;
        }

        public virtual void OnClick()
        {
            clickAction?.Invoke();
        }
    }
}

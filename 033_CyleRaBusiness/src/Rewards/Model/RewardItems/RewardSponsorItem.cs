/*
 * Sponsor row with image and link URLs. clickAction is internal, so only code in this assembly can
 * set what OnClick runs.
 */
using System;

namespace CyleRa.Business.Rewards.Model.RewardItems
{
    public class RewardSponsorItem : RewardItemBase
    { 
        internal Action clickAction;

        public string ImageUrl{ get; set; }
        public string Url { get; set; }

        public virtual void OnClick()
        {
            clickAction?.Invoke();
        }
    }
}

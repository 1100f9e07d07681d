/*
 * Reward-list row with text and an optional action. There is no click method, so callers invoke
 * ClickAction themselves and must allow for null.
 */
namespace CyleRa.Business.Rewards.Model.RewardItems
{
    using System;
    public class RewardLearnMoreItem : RewardItemBase
    {
        public virtual string Text {get;set;}
        public virtual Action ClickAction {get; set;}
        public RewardLearnMoreItem(string text,Action clickAction = null)
        {
            Text = text;
            ClickAction = clickAction;
        }
    }
}

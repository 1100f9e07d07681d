/*
 * Reward-list text row. The constructor always wraps the callback in a lambda, so clickAction is
 * non-null after construction. A null callback then does nothing when clicked.
 */
namespace CyleRa.Business.Rewards.Model.RewardItems
{
    using System;

    public class RewardPlainText : RewardItemBase
    {
        public string Text { get; set; }
        public Action clickAction { get; set; }

        public RewardPlainText(string text, Action clickAction = null)
        {
            Text = text;
            this.clickAction = () => { clickAction?.Invoke(); };
        }

        public virtual void ItemClick()
        {
            clickAction?.Invoke();
        }
    }
}

/*
 * Reward-list header row with an optional view-all action. HasViewAllAction is stored apart from
 * the callback, so ItemClick runs any callback it was given, whatever the flag says. It does
 * nothing when the callback is null.
 */
using System;

namespace CyleRa.Business.Rewards.Model.RewardItems
{
    public class RewardHeaderItem : RewardItemBase
    {
        protected Action viewAll;
        public string Header { get; set; }
        public bool IsLargeHeader { get; set; }
        public bool HasViewAllAction { get; set; }
        public string ActionTitle { get; set; }

        public RewardHeaderItem(string header, bool hasViewAllAction, bool isLargeHeader, Action viewAll, string actionTitle)
        {
            this.Header = header;
            this.IsLargeHeader = isLargeHeader;
            this.HasViewAllAction = hasViewAllAction;
            this.ActionTitle = actionTitle;
            this.viewAll = viewAll;
        }

        public virtual void ItemClick()
        {
            viewAll?.Invoke();
        }
    }
}

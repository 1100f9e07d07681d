/*
 * Reward-list row showing two or three cards. Each card has a number, a subtitle and an info-icon
 * callback. The left and right cards come first in the constructor, and the middle card's three
 * values are optional trailing arguments. A two-card row therefore leaves the middle fields and
 * callback null. Each click method invokes only its own card's callback and does nothing when that
 * callback is null.
 */
using System;

namespace CyleRa.Business.Rewards.Model.RewardItems
{
    public class RewardSideBySideCardsDisplayItem : RewardItemBase
    {
        protected Action leftInfoIconClicked;
        protected Action midInfoIconClicked;
        protected Action rightInfoIconClicked;

        public string LeftCardDisplayNumber { get; set; }
        public string LeftCardSubTitle { get; set; }
        public string MidCardDisplayNumber { get; set; }
        public string MidCardSubTitle { get; set; }
        public string RightCardDisplayNumber { get; set; }
        public string RightCardSubTitle { get; set; }

        public bool ShowInfoIcon { get; set; }

        /// <summary>
        /// Each card's arguments come in the order subtitle, number, callback, while the properties
        /// are declared number first. Callers must match the parameter order, not the property
        /// order.
        /// </summary>
        public RewardSideBySideCardsDisplayItem(string leftCardSubTitle, string leftCardDisplayNumber, Action leftInfoIconCliked,
                                                string rightCardSubTitle, string rightCardDisplayNumber, Action rightInfoIconCliked,
                                                bool showInfoIcon = true,
                                                string midCardSubTitle = null, string midCardDisplayNumber = null, Action midInfoIconCliked = null)
        {
            LeftCardDisplayNumber = leftCardDisplayNumber;
            LeftCardSubTitle = leftCardSubTitle;

            MidCardDisplayNumber = midCardDisplayNumber;
            MidCardSubTitle = midCardSubTitle;

            RightCardSubTitle = rightCardSubTitle;
            RightCardDisplayNumber = rightCardDisplayNumber;

            leftInfoIconClicked = leftInfoIconCliked;
            midInfoIconClicked = midInfoIconCliked;
            rightInfoIconClicked = rightInfoIconCliked;

            // ShowInfoIcon defaults to true and does not depend on whether any callback is null.
            ShowInfoIcon = showInfoIcon;
        }

        public virtual void LeftItemClick()
        {
            leftInfoIconClicked?.Invoke();
        }

        public virtual void MidItemClick()
        {
            midInfoIconClicked?.Invoke();
        }

        public virtual void RightItemClick()
        {
            rightInfoIconClicked?.Invoke();
        }
    }
}

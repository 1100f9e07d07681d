/*
 * Sums a set of rewards items and ranks sets by Diff, which other code sets, and by average hours
 * to expiry. CalculateAverageExpHours must run on both sets before IsBestCandidateThan compares
 * them. Clone copies Items into a new list and copies Diff only, so ItemsSum and the average start
 * at zero on a clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Rewards
{
    /// <summary>
    /// Represents the combination (the sum) of rewards items.
    /// </summary>
    public class RewardsCombination
    {
        /// <summary>
        /// Gets the individual rewards items.
        /// </summary>
        public IList<RewardsItem> Items { get; internal set; }

        /// <summary>
        /// Gets the sum of items values.
        /// </summary>
        public decimal ItemsSum { get; internal set; }

        public int ItemsCount => Items.Count;

        public override string ToString()
        {
            return string.Format("{0} = {1} (diff: {2}) -> AverageHours: {3}",
                string.Join(" + ", Items.Select(x => x.Value)),
                ItemsSum, Diff, AverageExpHours);
        }

        // INTERNAL PROPERTIES

        internal decimal Diff { get; set; }
        internal double AverageExpHours { get; set; }

        internal void CalculateAverageExpHours()
        {
            var sumOfHours = 0.0;
            var utcNowDate = DateTime.UtcNow;

            foreach (var rewardsItem in Items)
            {
                // An item with no expiration date counts as zero hours. Otherwise only the date
                // part of the expiration is used, converted to UTC.
                var date = (rewardsItem.ExpirationDate?.Date.ToUniversalTime()) ?? utcNowDate;
                var diff = date - utcNowDate;
                sumOfHours += diff.TotalHours;
            }

            // With no items this divides zero by zero, which gives NaN.
            AverageExpHours = Math.Round(sumOfHours / Items.Count);
        }

        internal RewardsCombination Clone()
        {
            var clone = new RewardsCombination
            {
                Items = Items?.ToList(),
                Diff = Diff
            };

            return clone;
        }

        /// <summary>
        /// Returns true when this set beats the candidate. A null candidate always loses. Equal
        /// Diffs favour the set whose items expire sooner on average. A non-positive Diff beats a
        /// positive one, and within the same sign the Diff nearer zero wins. For example, -2 beats
        /// 3, and -1 beats -4.
        /// </summary>
        internal bool IsBestCandidateThan(RewardsCombination candidate)
        {
            if (candidate == null)
            {
                return true;
            }
            else if (candidate.Diff == Diff)
            {
                return candidate.AverageExpHours > AverageExpHours;
            }
            else if (Diff <= 0 && candidate.Diff <= 0)
            {
                return Diff > candidate.Diff;
            }
            else if (Diff >= 0 && candidate.Diff >= 0)
            {
                return Diff < candidate.Diff;
            }
            else
                return Diff <= 0;
        }
    }
}

/*
 * One-shot static handoff of the rewards list between screens. Put overwrites any earlier list,
 * and Take returns the list and clears the slot, so a second Take returns null until the next Put.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Collections.Generic;

namespace CyleRa.Droid.Fragments.Subnavigation
{
    public static class RewardsAvailableData
    {
        private static IList<RewardsItem> AvailableRewards;

        public static void Put(IList<RewardsItem> availableRewards)
        {
            AvailableRewards = availableRewards;
        }

        public static IList<RewardsItem> Take()
        {
            var availableRewards = AvailableRewards;
            AvailableRewards = null;

            return availableRewards;
        }
    }
}

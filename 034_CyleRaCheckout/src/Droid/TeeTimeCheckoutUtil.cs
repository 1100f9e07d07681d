/*
 * Links tee-time player rules to player-count option views in a layout. A static map from four
 * rules to view ids drives DisablePlayerOptionViews, which enables the options the rate allows and
 * checks the currently selected one. GetGolferCountFromOptionId maps an option id back to a count
 * of one to eight.
 */
using Android.Views;
using System.Collections.Generic;

using CyleRa.Mobile.Models.Enumerations;

namespace CyleRa.Checkout.Droid {
    public static class TeeTimeCheckoutUtil {
        /// <summary>
        /// Built once in the static constructor. Only these four rules are handled by
        /// DisablePlayerOptionViews; the options for five to eight golfers appear only in
        /// GetGolferCountFromOptionId.
        /// </summary>
        public static IDictionary<PlayerRule, int> sPlayerRuleOptionIdMap;

        static TeeTimeCheckoutUtil() {
            var map = new Dictionary<PlayerRule, int>();
            map.Add(PlayerRule.ONE, Resource.Id.one_golfer_option);
            map.Add(PlayerRule.ONE_TWO, Resource.Id.two_golfers_option);
            map.Add(PlayerRule.ONE_TWO_THREE, Resource.Id.three_golfers_option);
            map.Add(PlayerRule.FOUR, Resource.Id.four_golfers_option);
            sPlayerRuleOptionIdMap = map;
        }

        /// <summary>
        /// Return known views
        /// </summary>
        public static ISet<View> DisablePlayerOptionViews(PlayerRule ratePlayerRule, PlayerRule selectedPlayerRule, ViewGroup playerViewGroup) {
            ISet<View> knownPlayerViews = new HashSet<View>();

            // A null group yields an empty set, and no view is touched.
            if (playerViewGroup == null) {
                return knownPlayerViews;
            }

            foreach (var kvp in sPlayerRuleOptionIdMap) {
                var playerRule = kvp.Key;
                var playerOptionResId = kvp.Value;
                var playerOptionView = playerViewGroup.FindViewById<View>(playerOptionResId);
                // Every mapped view joins the returned set, whether it ends up enabled or
                // disabled.
                knownPlayerViews.Add(playerOptionView);

                // Enable or disable player option
                if (ratePlayerRule.HasFlag(playerRule)) {
                    // HasFlag treats the rate rule as a bit set. An option is enabled when all
                    // bits of its rule are set in the rate rule.
                    playerOptionView.Enabled = true;
                    // Only an exact match is checked. Nothing is unchecked here, and disabled
                    // views keep their checked state.
                    if (selectedPlayerRule == playerRule) {
                        (playerOptionView as Android.Widget.ICheckable).Checked = true;
                    }
                } else {
                    playerOptionView.Enabled = false;
                }
            }

            return knownPlayerViews;
        }

        public static int GetGolferCountFromOptionId(int playerOptionResId) {
            // Any unknown id falls back to 1, the same as the one-golfer option.
            if (playerOptionResId == Resource.Id.one_golfer_option)
                return 1;
            else if (playerOptionResId == Resource.Id.two_golfers_option)
                return 2;
            else if (playerOptionResId == Resource.Id.three_golfers_option)
                return 3;
            else if (playerOptionResId == Resource.Id.four_golfers_option)
                return 4;
            else if (playerOptionResId == Resource.Id.five_golfer_option)
                return 5;
            else if (playerOptionResId == Resource.Id.six_golfers_option)
                return 6;
            else if (playerOptionResId == Resource.Id.seven_golfers_option)
                return 7;
            else if (playerOptionResId == Resource.Id.eight_golfers_option)
                return 8;
            else return 1;
        }
    }
}

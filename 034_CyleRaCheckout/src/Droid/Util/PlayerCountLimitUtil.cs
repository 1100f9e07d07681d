/*
 * Shows only the first N golfer-count buttons of a segmented group and keeps a visible option
 * checked. It reads the checked id before changing any visibility. If the checked button ends up
 * hidden, it falls back to the one-golfer option. Finally it checks whichever button the id now
 * points to.
 */
using System;
using System.Collections.Generic;
using CyleRa.Droid.Views;

namespace CyleRa.Checkout.Droid.Util
{
    public static class PlayerCountLimitUtil
    {
        public static void SetPlayerCountLimit(this SegmentedGroup segmentedGroup, int playerCountLimit)
        {
            // Capped at 8 because there are eight buttons; a limit of 0 or less hides every
            // button.
            playerCountLimit = Math.Min(8, playerCountLimit);

            var checkedRadioButtonId = segmentedGroup.CheckedRadioButtonId;
            var IndexToButtonIdLookup = new Dictionary<int, int>
            {
                {0, Resource.Id.one_golfer_option},
                {1, Resource.Id.two_golfers_option },
                {2, Resource.Id.three_golfers_option },
                {3, Resource.Id.four_golfers_option },
                {4, Resource.Id.five_golfer_option },
                {5, Resource.Id.six_golfers_option },
                {6, Resource.Id.seven_golfers_option },
                {7, Resource.Id.eight_golfers_option },
            };

            for (int golferCount = 0; golferCount < 8; golferCount++)
            {
                var buttonId = IndexToButtonIdLookup[golferCount];
                var golferButton = segmentedGroup.FindViewById<Android.Views.View>(buttonId);
                if (golferButton != null)
                {
                    // The count here is zero-based: a limit of 4 keeps indices 0 to 3 (one to four
                    // golfers) visible and hides five to eight. Buttons missing from the layout
                    // are skipped.
                    golferButton.Visibility = golferCount < playerCountLimit ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                }
            }

            var selectedButton = segmentedGroup.FindViewById<Android.Views.View>(checkedRadioButtonId);
            // If the checked id matches no view, no fallback is applied, and the check below finds
            // nothing to check.
            if (selectedButton != null && selectedButton.Visibility == Android.Views.ViewStates.Gone)
            {
                checkedRadioButtonId = Resource.Id.one_golfer_option;
            }

            // The pattern match skips any view that is not checkable.
            if ((segmentedGroup.FindViewById<Android.Views.View>(checkedRadioButtonId) as Android.Widget.ICheckable) is Android.Widget.ICheckable checkable)
            {
                checkable.Checked = true;
            }
        }
    }

}

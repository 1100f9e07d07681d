/*
 * Keeps the number-of-golfers choice for a search filter panel as a count from 0 to 4, where 0
 * means any number. Initialize finds the segmented group and label in the panel view, reads the
 * stored count from FilterProvider, checks the matching radio button and sets the label. After
 * that, checking a button changes the local count and the label but not the provider, until
 * ApplyFilters copies the count back. Initialize must run before the handler or ApplyFilters,
 * because it sets the views and the starting count.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Droid.Views;

namespace CyleRa.Droid.FacilitySearch.Filters
{
    class GolfersFilterManagerCourseApp : BaseFilterManager
    {
        protected SegmentedGroup segmentedGroup;
        protected TextView label;
        protected int players;

        /// <summary>
        /// The array index equals the player count, so playersIds[2] is the twoPlayers button;
        /// Initialize relies on this order to turn a stored count into a button id.
        /// </summary>
        protected int[] playersIds = {
            Resource.Id.anyPlayers,
            Resource.Id.onePlayer,
            Resource.Id.twoPlayers,
            Resource.Id.threePlayers,
            Resource.Id.fourPlayers
        };

        public GolfersFilterManagerCourseApp(View view) : base(view)
        {
        }

        public override void ApplyFilters()
        {
            FilterProvider.Players = players;
        }

        public override void Initialize(bool registerEvent = true)
        {
            segmentedGroup = view.FindViewById<SegmentedGroup>(Resource.Id.groupSegmentedGroup);
            label = view.FindViewById<TextView>(Resource.Id.groupLabel);

            var playersId = FilterProvider.Players;
            // A stored count outside 0..4 falls back to 0 (any), so a stored 7 or -1 checks the
            // anyPlayers button instead of indexing past the array.
            playersId = playersId < 0 || playersId >= playersIds.Length ? 0 : playersId;
            players = playersId;
            segmentedGroup.Check(playersIds[playersId]);

            UiUtils.OptionsSegmentAccent(segmentedGroup);
            label.Text = GetStringValue(playersId);

            if (registerEvent)
                segmentedGroup.CheckedChange += SegmentedGroup_CheckedChange;
        }

        private void SegmentedGroup_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // A checked id matching none of the five buttons leaves the count at 0, the
            // any-players value.
            players = 0;
            var id = e.CheckedId;
            if (id == Resource.Id.anyPlayers)
            {
                players = 0;
            }
            else if (id == Resource.Id.onePlayer)
            {
                players = 1;
            }
            else if (id == Resource.Id.twoPlayers)
            {
                players = 2;
            }
            else if (id == Resource.Id.threePlayers)
            {
                players = 3;
            }
            else if (id == Resource.Id.fourPlayers)
            {
                players = 4;
            }

            UiUtils.OptionsSegmentAccent(segmentedGroup);
            label.Text = GetStringValue(players);
        }

        public string GetStringValue(int player)
        {
            // Worked values: 0 gives "Players", 1 gives "1 GOLFER", 3 gives "3 GOLFERS".
            var golferWord = player > 1 ? "GOLFERS" : "GOLFER";
            return player == 0 ? "Players" : $"{player} {golferWord}";
        }

        public override void Reset()
        {
            // Only the provider's stored value is reset here; the local count, the checked button
            // and the label keep their current state.
            FilterProvider.Reset(SettingsFilterType.NumberOfPlayers);
        }
    }
}

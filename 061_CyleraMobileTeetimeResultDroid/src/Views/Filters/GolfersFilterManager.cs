/*
 * Edits the number of golfers with a segmented control that has five choices: any, or one to four.
 * Initialize clamps the stored count, checks the matching segment and fills the label, the change
 * handler keeps the pending count, and ApplyFilters writes it to the provider.
 */
using CyleRa.Droid.Views;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimesResult.Providers;
using Android.Runtime;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
	class GolfersFilterManager : BaseFilterManager
	{
		private SegmentedGroup segmentedGroup;
		private TextView label;
        /// <summary>
        /// The array index is the player count, so playersIds[2] is the two-golfer segment.
        /// </summary>
        private int[] playersIds = new[] { Resource.Id.any_golfer, Resource.Id.one_golfer, Resource.Id.two_golfers, Resource.Id.three_golfers, Resource.Id.four_golfers };
        private int players;

		public GolfersFilterManager(View view) : base(view)
		{
		}

		public override void ApplyFilters()
		{
			FilterProvider.Players = players;
		}

		public override void Initialize(bool registerEvent = true)
		{
			segmentedGroup = view.FindViewById<SegmentedGroup>(Resource.Id.golfer_count);
            label = view.FindViewById<TextView>(Resource.Id.golfer_value);

            var player = FilterProvider.Players;
            // Any stored count outside 0 to 4 is treated as 0 (any). For example, 7 checks the
            // "any" segment.
            player = (player < 0 || player >= playersIds.Length) ? 0 : player;
			players = player;
			segmentedGroup.Check(playersIds[player]);
			label.Text = GetStringValue(player);

			if (registerEvent)
				segmentedGroup.CheckedChange += (object sender, RadioGroup.CheckedChangeEventArgs e) =>
				{
					// Starting from 0 means that a checked id matching none of the segments counts
					// as any.
					players = 0;
					var checkedId = e.CheckedId;
					if (checkedId == Resource.Id.any_golfer)
						players = 0;
					else if (checkedId == Resource.Id.one_golfer)
						players = 1;
					else if (checkedId == Resource.Id.two_golfers)
						players = 2;
					else if (checkedId == Resource.Id.three_golfers)
						players = 3;
					else if (checkedId == Resource.Id.four_golfers)
						players = 4;
					label.Text = GetStringValue(players);
				};
		}

		/// <summary>
		/// 0 gives "Players", 1 gives "1 GOLFER" and 3 gives "3 GOLFERS".
		/// </summary>
		public static string GetStringValue(int player)
		{
			var p = player > 1 ? "GOLFERS" : "GOLFER";
            return player == 0 ? "Players" : string.Format("{0} {1}", player, p);
		}

		public override void Reset()
		{
			FilterProvider.Reset(SettingsFilterType.Players);
		}
	}
}

using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using CyleRa.Droid.Views;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Bottom sheet where the user picks how many of the reservation's players (1 to playerCount)
    /// go on; the action button hands the count to selectPlayerAction and closes the sheet. All
    /// players are selected at first.
    /// </summary>
    public class GolferCountSelectionFragment : BottomSheetDialogFragment
    {
        private readonly Action<int> selectPlayerAction;
        private readonly string title;
        private readonly string actionTitle;
        private readonly int playerCount;

        private SegmentedGroup golferCountGroup;
        private RadioButton[] golferCountButtons;

        public GolferCountSelectionFragment(Action<int> selectPlayerAction, string title, string actionTitle, int playerCount)
        {
            this.selectPlayerAction = selectPlayerAction;
            this.title = title;
            this.actionTitle = actionTitle;
            this.playerCount = playerCount;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_golfer_count_selection, container, false);
            view.FindViewById<TextView>(Resource.Id.golfer_count_selection_title).Text = title;
            golferCountGroup = view.FindViewById<SegmentedGroup>(Resource.Id.golfer_count_selection_group);
            golferCountButtons = new[]
            {
                view.FindViewById<RadioButton>(Resource.Id.golfer_count_selection_one),
                view.FindViewById<RadioButton>(Resource.Id.golfer_count_selection_two),
                view.FindViewById<RadioButton>(Resource.Id.golfer_count_selection_three),
                view.FindViewById<RadioButton>(Resource.Id.golfer_count_selection_four),
            };
            for (int i = 0; i < golferCountButtons.Length; i++)
            {
                golferCountButtons[i].Visibility = i < playerCount ? ViewStates.Visible : ViewStates.Gone;
            }

            var selected = Math.Min(Math.Max(playerCount, 1), golferCountButtons.Length);
            golferCountGroup.Check(golferCountButtons[selected - 1].Id);

            var action = view.FindViewById<TextView>(Resource.Id.golfer_count_selection_action);
            action.Text = actionTitle;
            action.Click += OnActionClick;
            return view;
        }

        private void OnActionClick(object sender, EventArgs e)
        {
            var count = Array.FindIndex(golferCountButtons, b => b.Id == golferCountGroup.CheckedRadioButtonId) + 1;
            if (count < 1)
            {
                return;
            }

            Dismiss();
            selectPlayerAction?.Invoke(count);
        }
    }
}

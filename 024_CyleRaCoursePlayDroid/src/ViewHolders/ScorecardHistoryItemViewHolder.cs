/*
 * Scorecard-history row holder showing a date, course name, scoring type, score and split
 * day-name, day-number and month labels. Tapping the row raises the inherited position event.
 * Tapping the overflow button opens a popup menu, and its delete item raises OnDeletePositionEvent
 * with the row's adapter position. The view model writes its texts through the IScorecardItemView
 * setters, and the holder also serves as the popup's item listener.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class ScorecardHistoryItemViewHolder : AdapterPositionSelectViewHolder, IScorecardItemView, PopupMenu.IOnMenuItemClickListener
    {
        public EventHandler<IntEventArgs> OnDeletePositionEvent;

        private readonly TextView _dateView;
        private readonly TextView _nameView;
        private readonly TextView _scoringTypeView;
        private readonly TextView _scoreView;
        private readonly TextView _dayNameView;
        private readonly TextView _dayNumberView;
        private readonly TextView _monthNameView;

        public ScorecardHistoryItemViewHolder(View view) : base(view)
        {
            _dateView = view.FindViewById<TextView>(Resource.Id.date_view);
            _nameView = view.FindViewById<TextView>(Resource.Id.name_view);
            _scoringTypeView = view.FindViewById<TextView>(Resource.Id.scoring_type_view);
            _scoreView = view.FindViewById<TextView>(Resource.Id.score_view);
            
            _dayNameView = view.FindViewById<TextView>(Resource.Id.day_name_view);
            _dayNumberView = view.FindViewById<TextView>(Resource.Id.day_number_view);
            _monthNameView = view.FindViewById<TextView>(Resource.Id.month_name_view);

            // The overflow view has its own click listener, so a tap on it opens the menu rather
            // than counting as a row tap. A fresh popup is inflated from a fixed menu resource on
            // every tap.
            var overflowView = view.FindViewById(Resource.Id.overflow_action);
            overflowView.Click += (d, e) =>
            {
                var popup = new PopupMenu(view.Context, overflowView);
                var inflator = popup.MenuInflater;
                inflator.Inflate(Resource.Menu.course_play_scorecard_history_item, popup.Menu);
                popup.SetOnMenuItemClickListener(this);
                popup.Show();
            };
        }

        public string DateText
        {
            set => _dateView.Text = value;
        }

        public string CourseNameText
        {
            set => _nameView.Text = value;
        }

        public string ScoringTypeText
        {
            set => _scoringTypeView.Text = value;
        }

        public string ScoreText
        {
            set => _scoreView.Text = value;
        }

        public string DayNameText
        {
            set => _dayNameView.Text = value;
        }

        public string DayNumberText
        {
            set => _dayNumberView.Text = value;
        }

        public string MonthNameText
        {
            set => _monthNameView.Text = value;
        }

        /// <summary>
        /// This toggles only the combined date label. The day-name, day-number and month labels
        /// stay visible either way.
        /// </summary>
        public bool DateVisibility
        {
            set => _dateView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }


        /// <summary>
        /// Only the delete item is handled. It sends the adapter position read when the item is
        /// chosen, with a null sender, and returns true. Any other item returns false.
        /// </summary>
        public bool OnMenuItemClick(IMenuItem menuItem)
        {
            var id = menuItem.ItemId;

            if (id == Resource.Id.action_delete)
            {
                OnDeletePositionEvent?.Invoke(null, new IntEventArgs(AdapterPosition));
                return true;
            }

            return false;
        }
    }
}

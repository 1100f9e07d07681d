/*
 * Course list row with main, end and bottom texts. The two secondary texts hide themselves when
 * blank. A click reports the row's adapter position through OnSelectEvent as well as through the
 * inherited position event.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class CourseSelectViewHolder : AdapterPositionSelectViewHolder, ICourseSelectItemView
    {
        public EventHandler<IntEventArgs> OnSelectEvent;

        private readonly TextView _mainView;
        private readonly TextView _endView;
        private readonly TextView _bottomView;

        public CourseSelectViewHolder(View view) : base(view)
        {
            _mainView = view.FindViewById<TextView>(Resource.Id.main_view);
            _endView = view.FindViewById<TextView>(Resource.Id.end_view);
            _bottomView = view.FindViewById<TextView>(Resource.Id.bottom_view);
            // This adds a second click handler beside the one in the base constructor, so a single
            // tap raises both AdapterPositionSelectEvent and OnSelectEvent. This one passes null
            // as its sender.
            view.Click += (d, e) => OnSelectEvent?.Invoke(null, new IntEventArgs(AdapterPosition)); 
        }

        /// <summary>
        /// Visibility is decided first. A null or whitespace string gives Gone, otherwise Visible,
        /// so recycled rows show again when they get text.
        /// </summary>
        protected void SetText(TextView textView, string s)
        {
            textView.Visibility = string.IsNullOrWhiteSpace(s) ? ViewStates.Gone : ViewStates.Visible;
            textView.Text = s;
        }

        public string MainText
        {
            set => _mainView.Text = value;
        }

        public string SubTextBottom
        {
            set { SetText(_bottomView, value); }
        }

        public string SubTextEnd
        {
            set { SetText(_endView, value); }
        }

        public bool IsFavorite // not supported
        {
            set { Console.WriteLine("Favorite a course"); }
        }
    }
}

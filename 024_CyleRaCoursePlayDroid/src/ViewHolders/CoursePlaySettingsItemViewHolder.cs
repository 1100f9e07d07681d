/*
 * Settings row holder with a main label and two secondary texts. Row clicks come from the base
 * class as position events.
 */
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class CoursePlaySettingsItemViewHolder : AdapterPositionSelectViewHolder
    {
        private readonly TextView _mainView;
        private readonly TextView _subTextEndView;
        private readonly TextView _subTextBottomView;

        public CoursePlaySettingsItemViewHolder(View view) : base(view)
        {
            _mainView = view.FindViewById<TextView>(Resource.Id.main_view);
            _subTextEndView = view.FindViewById<TextView>(Resource.Id.subtext_end);
            _subTextBottomView = view.FindViewById<TextView>(Resource.Id.subtext_bottom);
        }

        /// <summary>
        /// All three texts are replaced on each call. Only the end text gets a style, and it is
        /// reapplied on every bind. Blank values still leave their views visible.
        /// </summary>
        public void SetText(string main, string end, string bottom)
        {
            _mainView.Text = main;
            _subTextEndView.Text = end;
            TextViewStyles.SetPrimaryStyleNoButtons(_subTextEndView);
            _subTextBottomView.Text = bottom;
        }
    }
}

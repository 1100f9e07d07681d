/*
 * Wraps a time picker dialog in a DialogFragment. The starting time survives recreation in the
 * saved state bundle, and the picked hour and minute go to the handler given to the constructor.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    public class TimePickerXFragment : AndroidX.Fragment.App.DialogFragment, TimePickerDialog.IOnTimeSetListener
    {
        public static readonly string TAG = "X:" + typeof(TimePickerFragment).Name.ToUpper();

        private DateTime date;
        private readonly DateTime? minDate;
        /// <summary>
        /// An empty delegate by default, so OnTimeSet never invokes null.
        /// </summary>
        private readonly Action<int, int> TimeSelectedHandler = delegate { };

        public TimePickerXFragment()
        {
        }

        public TimePickerXFragment(Action<int, int> onTimeSelected, DateTime date, DateTime? minDate)
        {
            TimeSelectedHandler = onTimeSelected;
            this.date = date;
            this.minDate = minDate;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutLong("date", date.ToBinary());
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            if (savedInstanceState != null && savedInstanceState.ContainsKey("date"))
            {
                date = DateTime.FromBinary(savedInstanceState.GetLong("date"));
            }
            // Only the hour and minute of date are used; false asks for a 12-hour clock face.
            return new TimePickerDialog(new ContextThemeWrapper(Activity, Resource.Style.AppThemeDarkDialog), this, date.Hour, date.Minute, false);
        }

        public void OnTimeSet(Android.Widget.TimePicker view, int hourOfDay, int minute)
        {
            // hourOfDay is 0–23 even with the 12-hour display, so 2 PM arrives as 14.
            TimeSelectedHandler(hourOfDay, minute);
        }
    }
}

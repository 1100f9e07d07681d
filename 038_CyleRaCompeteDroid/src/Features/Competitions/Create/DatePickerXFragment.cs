/*
 * Wraps a date picker dialog in a DialogFragment. The starting date and the optional minimum
 * survive recreation through the saved state bundle, and the picked day is passed to the handler
 * given to the constructor.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    public class DatePickerXFragment : AndroidX.Fragment.App.DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();

        private DateTime date;
        private DateTime? minDate;
        /// <summary>
        /// Defaults to an empty delegate so OnDateSet can always invoke it, even after the
        /// parameterless constructor.
        /// </summary>
        private Action<DateTime> DateSelectedHandler = delegate { };

        public DatePickerXFragment()
        {
        }

        public DatePickerXFragment(Action<DateTime> onDateSelected, DateTime date, DateTime? minDate)
        {
            DateSelectedHandler = onDateSelected;
            this.date = date;
            this.minDate = minDate;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // ToBinary packs the DateTime, including its Kind, into a long the bundle can store;
            // minDate is written only when present.
            outState.PutLong("date", date.ToBinary());
            if (minDate.HasValue)
            {
                outState.PutLong("minDate", minDate.Value.ToBinary());
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            if (savedInstanceState != null && savedInstanceState.ContainsKey("date"))
            {
                date = DateTime.FromBinary(savedInstanceState.GetLong("date"));
                if (savedInstanceState.ContainsKey("minDate"))
                {
                    minDate = DateTime.FromBinary(savedInstanceState.GetLong("minDate"));
                }
            }
            // DateTime months run 1–12 while the picker's run 0–11, so March 15 is passed as month
            // 2.
            DatePickerDialog dialog = new DatePickerDialog(new ContextThemeWrapper(Activity, Resource.Style.AppThemeDarkDialog), this, date.Year, date.Month - 1, date.Day);

            if (minDate.HasValue)
            {
                // The picker's lower bound is given as epoch milliseconds.
                dialog.DatePicker.MinDate = DateTimeUtil.ToEpochMiliseconds(minDate.Value);
            }

            return dialog;
        }

        public void OnDateSet(Android.Widget.DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // Adds the month offset back; the resulting date has midnight as its time.
            DateTime date = new DateTime(year,monthOfYear + 1, dayOfMonth);
            DateSelectedHandler(date);
        }
    }
}

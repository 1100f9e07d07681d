/*
 * Shows an Android date picker as a child dialog of a fragment that implements
 * IDatePickerProvider. That fragment supplies the start date and the range and receives the
 * choice. Show adds the dialog under the fragment's child manager, so ParentFragment resolves to
 * the provider both when the dialog is built and when a date is set.
 */
using Android.App;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Widget;
using System;
using static Android.App.DatePickerDialog;
using Java.Util;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Utils
{
    #region DatePickerFragment

    public class DatePickerFragment : AndroidX.Fragment.App.DialogFragment, IOnDateSetListener
    {
        public static readonly string TAG = typeof(DatePickerFragment).Name.ToUpper();

        /// <summary>
        /// Throws TypeLoadException when the parent fragment is missing or does not implement the
        /// interface.
        /// </summary>
        private IDatePickerProvider Provider => ParentFragment as IDatePickerProvider ?? throw new TypeLoadException("Parent fragment is null or most implement the IDatePickerProvider interface.");

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            OnSaveInstanceState(savedInstanceState);
            var d = Provider?.InitDatetime ?? DateTime.Now;
            var years = Provider?.YearsInAdvance ?? 1;

            // DatePickerDialog takes a zero-based month, hence Month - 1; OnDateSet adds the 1
            // back.
            DatePickerDialog dp = new DatePickerDialog(Activity, Resource.Style.DatePicker, this, d.Year, d.Month - 1, d.Day);

            dp.SetCancelable(true);
            Calendar calendar = Calendar.Instance;
            // Selectable dates run from now to now plus YearsInAdvance years, so a provider
            // returning 1 allows dates up to one year ahead.
            long minDate = calendar.Time.Time;
            calendar.Add(CalendarField.Year, years);
            long maxDate = calendar.Time.Time;
            dp.DatePicker.MinDate = minDate;
            dp.DatePicker.MaxDate = maxDate;

            return dp;
        }

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            DateTime date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            Provider?.OnDateSelected(date);
        }

        public static void Show(AndroidX.Fragment.App.Fragment fragment)
        {
            if (!(fragment is IDatePickerProvider))
            {
                throw new TypeLoadException("Parent fragment is null or most implement the IDatePickerProvider interface.");
            }

            fragment?.ChildFragmentManager?.BeginTransaction().Add(new DatePickerFragment(), TAG).CommitAllowingStateLoss();
        }
    }
    #endregion
}

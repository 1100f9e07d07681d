/*
 * Shows a date picker dialog whose starting date and forward range come from the parent fragment
 * through IDatePickerProvider. Only dates from now up to a set number of years ahead can be
 * picked. The dialog is restyled each time it is shown. Show checks the interface before adding a
 * new instance to the fragment's child manager.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using CyleRa.CoursePlay.Droid.Util;
using Java.Util;

namespace CyleRa.Droid
{
    public class DatePickerCourseAppFragment : Cylera.Mobile.TeetimeResult.Droid.Views.Utils.DatePickerFragment
    {
        DatePickerDialog _dialog;
        /// <summary>
        /// Throws instead of returning null, so the null-conditional reads in OnCreateDialog never
        /// actually see a null provider.
        /// </summary>
        IDatePickerProvider Provider => ParentFragment as IDatePickerProvider ?? throw new TypeLoadException($"Parent fragment is null or most implement the IDatePickerProvider interface.");
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            //Do a sanity check for rotation
            OnSaveInstanceState(savedInstanceState);
            var date = Provider?.InitDatetime ?? DateTime.Now;
            var yearsInAdvance = Provider?.YearsInAdvance ?? 1;
            // Android months are zero-based while DateTime months start at 1, so March (3) is
            // passed as 2.
            DatePickerDialog datePicker = new DatePickerDialog(Activity, Resource.Style.datepickerStyle, this, date.Year, date.Month - 1, date.Day);
            datePicker.SetCancelable(true);
            Calendar calendar = Calendar.Instance;
            // Both bounds are milliseconds since the epoch. The minimum is the current instant and
            // the maximum is that instant plus yearsInAdvance years; for example, 1 gives exactly
            // one year ahead.
            long firsthour = calendar.Time.Time; //min date
            calendar.Add(CalendarField.Year, yearsInAdvance);
            long endhour = calendar.Time.Time; //max date

            datePicker.DatePicker.MinDate = firsthour;
            datePicker.DatePicker.MaxDate = endhour;

            datePicker.ShowEvent += Dialog_ShowEvent;
            _dialog = datePicker;
            return datePicker;
        }

        public override void OnDestroy()
        {
            // _dialog is only set in OnCreateDialog, so this assumes a dialog was created.
            _dialog.ShowEvent -= Dialog_ShowEvent;
            base.OnDestroy();
        }

        void Dialog_ShowEvent(object sender, EventArgs e)
        {
            DatePickerStyles.SetPrimaryStyle((DatePickerDialog)sender);
        }

        public static void Show(AndroidX.Fragment.App.Fragment fragment)
        {
            // A null fragment fails this type test too, so it throws before any transaction
            // starts.
            var canShow = fragment is IDatePickerProvider;
            if(!canShow)
            {
                throw new TypeLoadException($"Parent fragment is null or most implement the IDatePickerProvider interface.");
            }

            fragment?.ChildFragmentManager?.BeginTransaction().Add(new CyleRa.Droid.DatePickerCourseAppFragment(), TAG).CommitAllowingStateLoss();
        }
    }
}

/*
 * Course-app version of the profile editing view. It builds the handicap slider with course-app
 * styles, hides some fields on the first editing-mode call, and shows a styled date-of-birth
 * picker bounded by the view model's age limits. The dialog is kept in a field so its show handler
 * can be detached on dispose.
 */
using System;

using Android.Content;
using Android.Util;
using Android.Widget;

using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Droid.Social.ProfileScreen
{
    public class CustomerProfileEditingCourseAppView : CustomerProfileEditingView
    {
        /// <summary>
        /// Stays false only until the first SetEditingMode call completes.
        /// </summary>
        private bool _editingViewModeLoaded;

        public CustomerProfileEditingCourseAppView(Context context) : base(context)
        {
        }

        public CustomerProfileEditingCourseAppView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomerProfileEditingCourseAppView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void SetupHandicapView()
        {
            HandicapContainerView = FindViewById<LinearLayout>(Resource.Id.editing_fragment_handicap_container);
            HandicapSliderView = new HandicapSliderCourseAppView(this);
            // Slider changes go straight to the change handler, if one is set.
            HandicapSliderView.OnValueChanged = (value) =>
            {
                ValueChangeHandler?.OnGolfHandicapChanged(value);
            };
            SetHandicapSliderRange();
        }

        public override void SetEditingMode(CustomerProfileEditingMode editingMode)
        {
            base.SetEditingMode(editingMode);
            // This method is called twice, and loading the unused DateOfBirthFieldLayout, UsernameFieldLayout,
            // HandicapContainerView and GenderSpinner on the first call results in a crash, so they are hidden then.
            if (!_editingViewModeLoaded && editingMode != CustomerProfileEditingMode.Handicap)
            {
                DateOfBirthFieldLayout.Visibility = Android.Views.ViewStates.Gone;
                UsernameFieldLayout.Visibility = Android.Views.ViewStates.Gone;
                HandicapContainerView.Visibility = Android.Views.ViewStates.Gone;
                GenderSpinner.Visibility = Android.Views.ViewStates.Gone;
            }
            // Set on every call, so only a first call in a non-Handicap mode hides the fields, and
            // later calls do not hide them again.
            _editingViewModeLoaded = true;
        }

        protected override void ShowDatePickerDialog()
        {
            // Returns milliseconds since 1970-01-01, the unit DatePicker.MinDate and MaxDate use.
            // For example, 1970-01-02 gives 86,400,000.
            Func<DateTime, long> ConvertFromDateTimeToUnix = (DateTime date) =>
            {
                var unixEpoch = new DateTime(1970, 1, 1);
                var timeSinceEpoch = date - unixEpoch;
                return (long)timeSinceEpoch.TotalMilliseconds;
            };

            var activity = GetActivity();
            // Falls back to the view model's default date when there is no provider or no stored
            // date.
            var dateOfBirth = ValueProvider?.DateOfBirth ?? CustomerProfileEditViewModel.DateOfBirthDefault;

            // DatePickerDialog months are zero-based, hence Month - 1: March (3) is passed as 2.
            dialog = new Android.App.DatePickerDialog(activity, Resource.Style.AppTheme_Dialog_Primary,
                OnDateOfBirthChanged, dateOfBirth.Year, dateOfBirth.Month - 1, dateOfBirth.Day);

            // The earliest selectable date comes from the maximum age and the latest from the
            // minimum age, because an older age means an earlier birth date.
            dialog.DatePicker.MinDate = ConvertFromDateTimeToUnix(CustomerProfileEditViewModel.DateOfBirthMaximumAge);
            dialog.DatePicker.MaxDate = ConvertFromDateTimeToUnix(CustomerProfileEditViewModel.DateOfBirthMinimumAge);
            // Styling is applied in the show event rather than before Show.
            dialog.ShowEvent += Dialog_ShowEvent;
            dialog.Show();
        }

        Android.App.DatePickerDialog dialog;

        private void Dialog_ShowEvent(object sender, EventArgs e)
        {
            CyleRa.CoursePlay.Droid.Util.DatePickerStyles.SetPrimaryStyle((Android.App.DatePickerDialog)sender);
        }

        protected override void Dispose(bool disposing)
        {
            // dialog stays null until the picker has been opened once.
            if(dialog != null)
            dialog.ShowEvent -= Dialog_ShowEvent;
            base.Dispose(disposing);
        }
    }
}

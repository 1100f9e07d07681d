// Stands in for Android's date picker dialog and the resource lookup by name that the course-play
// styles use: the dialog holds its date picker view (its date, turned within its range, with OK
// and Cancel); a name the app's resources do not hold answers 0, as on a device.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    [Register ("android/widget/DatePicker", DoNotGenerateAcw = true)]
    public partial class DatePicker : FrameLayout
    {
        public DatePicker (Context context) : base (context)
        {
        }

        public DatePicker (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected DatePicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>The date picker's allowed range, in milliseconds since 1970.</summary>
        public long MinDate { get; set; }

        public long MaxDate { get; set; }

        /// <summary>The date shown (today until turned).</summary>
        public int Year { get; private set; } = DateTime.Today.Year;

        /// <summary>The month, zero-based as on Android.</summary>
        public int Month { get; private set; } = DateTime.Today.Month - 1;

        public int DayOfMonth { get; private set; } = DateTime.Today.Day;

        /// <summary>Turns the picker to the date (month zero-based), kept within its allowed range as a finger is.</summary>
        public virtual void UpdateDate (int year, int month, int dayOfMonth)
        {
            var date = new DateTime (year, month + 1, dayOfMonth);
            if (MinDate != 0 && date < DateTimeOffset.FromUnixTimeMilliseconds (MinDate).LocalDateTime.Date)
                date = DateTimeOffset.FromUnixTimeMilliseconds (MinDate).LocalDateTime.Date;
            if (MaxDate != 0 && date > DateTimeOffset.FromUnixTimeMilliseconds (MaxDate).LocalDateTime.Date)
                date = DateTimeOffset.FromUnixTimeMilliseconds (MaxDate).LocalDateTime.Date;
            Year = date.Year;
            Month = date.Month - 1;
            DayOfMonth = date.Day;
        }
    }
}

namespace Android.App
{
    public partial class DatePickerDialog
    {
        public DatePickerDialog (Context context) : base (context)
        {
        }

        /// <summary>The dialog's picker, shown under the framework's datePicker id.</summary>
        public virtual Android.Widget.DatePicker DatePicker { get; } = new Android.Widget.DatePicker (Application.Context) { Id = Android.Content.Res.ResourceTable.DatePickerId };
    }
}

// Stands in for Android's date picker dialog and the resource lookup by name that the course-play
// styles use: the dialog holds its date picker view; a name the app's resources do not hold
// answers 0, as on a device.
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
    }
}

namespace Android.App
{
    public partial class DatePickerDialog
    {
        public DatePickerDialog (Context context) : base (context)
        {
        }

        public virtual Android.Widget.DatePicker DatePicker { get; } = new Android.Widget.DatePicker (Application.Context);
    }
}

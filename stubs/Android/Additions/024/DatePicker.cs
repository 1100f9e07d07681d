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
    }
}

namespace Android.App
{
    [Register ("android/app/DatePickerDialog", DoNotGenerateAcw = true)]
    public partial class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog (Context context) : base (context)
        {
            DatePicker = new Android.Widget.DatePicker (context);
        }

        public virtual Android.Widget.DatePicker DatePicker { get; private set; }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public virtual int GetIdentifier (string name, string defType, string defPackage)
        {
            return 0;
        }
    }
}

// Stand-in for Android.App.DatePickerDialog's themed constructor (Context, themeResId, callback, ...),
// used by the course app's profile editing view (043). The theme only styles the drawing, which the
// stand-in doesn't do.
using System;
using Android.Content;

namespace Android.App
{
    public partial class DatePickerDialog
    {
        public DatePickerDialog (Context context, int themeResId, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : this (context, callBack, year, monthOfYear, dayOfMonth)
        {
        }
    }
}

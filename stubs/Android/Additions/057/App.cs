// Stand-in for the Android app pieces that the account screens use: the date picker dialog (the
// host picks a date with SetDate), dialog and activity windows (their features, soft input mode,
// background and status bar colour are kept), alert dialog texts and buttons given as resource
// ids, fragment strings, drawables by id, colour drawables, the framework's string and animation
// ids, and fragment commits that allow state loss. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register ("android/app/DatePickerDialog", DoNotGenerateAcw = true)]
    public partial class DatePickerDialog : AlertDialog
    {
        readonly EventHandler<DateSetEventArgs> callBack;

        public DatePickerDialog (Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base (context)
        {
            this.callBack = callBack;
            DatePicker = new Android.Widget.DatePicker (context);
            DatePicker.UpdateDate (year, monthOfYear, dayOfMonth);
        }

        public Android.Widget.DatePicker DatePicker { get; private set; }

        /// <summary>The user picks a date (month 0 to 11) and confirms: the callback runs, then the dialog closes.</summary>
        public void SetDate (int year, int monthOfYear, int dayOfMonth)
        {
            DatePicker.UpdateDate (year, monthOfYear, dayOfMonth);
            callBack?.Invoke (this, new DateSetEventArgs (DatePicker, year, monthOfYear, dayOfMonth));
            Dismiss ();
        }

        public partial class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs (Android.Widget.DatePicker view, int year, int monthOfYear, int dayOfMonth)
            {
                View = view;
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public Android.Widget.DatePicker View { get; private set; }
            public int Year { get; private set; }
            public int MonthOfYear { get; private set; }
            public int DayOfMonth { get; private set; }

            public DateTime Date { get { return new DateTime (Year, MonthOfYear + 1, DayOfMonth); } }
        }
    }
}

namespace Android.Widget
{
    [Register ("android/widget/DatePicker", DoNotGenerateAcw = true)]
    public partial class DatePicker : FrameLayout
    {
        public DatePicker (Context context) : base (context)
        {
        }

        public int Year { get; private set; }
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        /// <summary>The latest date allowed, in milliseconds since 1970-01-01.</summary>
        public virtual long MaxDate { get; set; }

        public virtual void UpdateDate (int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustResize = 16,
        AdjustPan = 32
    }

    public enum WindowFeatures
    {
        OptionsPanel = 0,
        NoTitle = 1
    }

    /// <summary>The window of an activity or dialog: it keeps what the code sets on it.</summary>
    [Register ("android/view/Window", DoNotGenerateAcw = true)]
    public partial class Window : Java.Lang.Object
    {
        public Color StatusBarColor { get; private set; }

        public Drawable BackgroundDrawable { get; private set; }

        public SoftInput SoftInputMode { get; private set; }

        public IList<int> Features { get; } = new List<int> ();

        public virtual void SetStatusBarColor (Color color)
        {
            StatusBarColor = color;
        }

        public virtual void SetBackgroundDrawable (Drawable drawable)
        {
            BackgroundDrawable = drawable;
        }

        public virtual void SetSoftInputMode (SoftInput mode)
        {
            SoftInputMode = mode;
        }
    }

    public partial class View
    {
        public virtual int NextFocusDownId { get; set; }

        public virtual Drawable Background { get; set; }
    }
}

namespace Android.Graphics.Drawables
{
    [Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable (Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }
}

namespace Android.App
{
    public partial class Activity
    {
        Window window;

        public virtual Window Window { get { return window ?? (window = new Window ()); } }
    }

    public partial class Dialog
    {
        Window window;

        public Window Window { get { return window ?? (window = new Window ()); } }

        public bool RequestWindowFeature (int featureId)
        {
            Window.Features.Add (featureId);
            return true;
        }
    }

    public partial class AlertDialog
    {
        readonly Android.Widget.Button[] buttons = new Android.Widget.Button [3];

        /// <summary>The dialog's button (DialogButtonType), null when the dialog has none; the code may add click handlers to it.</summary>
        public Android.Widget.Button GetButton (int whichButton)
        {
            var index = -1 - whichButton;
            if (buttonTexts [index] == null)
                return null;
            return buttons [index] ?? (buttons [index] = new Android.Widget.Button (Context) { Text = buttonTexts [index] });
        }

        public partial class Builder
        {
            string Text (int resId) { return dialog.Context.Resources.GetString (resId); }

            public virtual Builder SetTitle (int titleId) { return SetTitle (Text (titleId)); }
            public virtual Builder SetMessage (int messageId) { return SetMessage (Text (messageId)); }
            public virtual Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) { return SetPositiveButton (Text (textId), handler); }
            public virtual Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) { return SetNegativeButton (Text (textId), handler); }
        }
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public Drawable GetDrawable (int id)
        {
            return Resources.GetDrawable (id);
        }
    }
}

namespace Android
{
    public sealed partial class Resource
    {
        public static partial class String
        {
            public const int Cancel = 0x01040000;
            public const int Ok = 0x0104000a;
        }

        public static partial class Animation
        {
            public const int SlideInLeft = 0x010a0002;
            public const int SlideOutRight = 0x010a0003;
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        public string GetString (int resId)
        {
            return Resources.GetString (resId);
        }
    }

    public partial class FragmentTransaction
    {
        public virtual int CommitAllowingStateLoss ()
        {
            return Commit ();
        }

        public virtual void CommitNowAllowingStateLoss ()
        {
            Commit ();
        }
    }
}

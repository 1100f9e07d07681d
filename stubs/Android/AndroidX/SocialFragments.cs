// Stand-in for the Mono.Android and AndroidX members that the social screens (079) use around the
// activity: the app's cache folder and content resolver, the date picker dialog, AppCompat's
// support action bar, and the fragment's visibility, options menu, saved state, back stack pop and
// transition; java.io.File. Only the members that the project's files call; nothing is drawn.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public partial class Activity
    {
        /// <summary>The app's cache folder (a folder under the machine's temp folder).</summary>
        public override Java.IO.File CacheDir {
            get {
                var dir = new Java.IO.File (System.IO.Path.Combine (System.IO.Path.GetTempPath (), PackageName ?? "app", "cache"));
                dir.Mkdirs ();
                return dir;
            }
        }

        public virtual ContentResolver ContentResolver { get; } = new ContentResolver ();
    }

    [Register ("android/app/DatePickerDialog", DoNotGenerateAcw = true)]
    public partial class DatePickerDialog : AlertDialog
    {
        readonly EventHandler<DateSetEventArgs> callBack;

        public DatePickerDialog (Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base (context)
        {
            this.callBack = callBack;
            Year = year;
            Month = monthOfYear;
            DayOfMonth = dayOfMonth;
            DatePicker.UpdateDate (year, monthOfYear, dayOfMonth);
            SetView (DatePicker);
            SetButton ((int) DialogButtonType.Positive, "OK", (s, e) => SetDate (DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            SetButton ((int) DialogButtonType.Negative, "Cancel", null);
        }

        public int Year { get; private set; }

        /// <summary>The month, zero-based as on Android.</summary>
        public int Month { get; private set; }

        public int DayOfMonth { get; private set; }

        /// <summary>OK on the picker's date: the listener gets it (month zero-based); the dialog then closes.</summary>
        void SetDate (int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
            callBack?.Invoke (this, new DateSetEventArgs (year, month, dayOfMonth));
            listener?.OnDateSet (DatePicker, year, month, dayOfMonth);
        }

        public partial class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs (int year, int month, int dayOfMonth)
            {
                Year = year;
                Month = month;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; private set; }
            public int Month { get; private set; }
            public int DayOfMonth { get; private set; }
            public DateTime Date { get { return new DateTime (Year, Month + 1, DayOfMonth); } }
        }
    }
}

namespace Android.Content
{
    [Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
    public partial class ContentResolver : Java.Lang.Object
    {
    }
}

namespace AndroidX.AppCompat.App
{
    [Register ("androidx/appcompat/app/ActionBar", DoNotGenerateAcw = true)]
    public partial class ActionBar : Java.Lang.Object
    {
        readonly AndroidX.AppCompat.Widget.Toolbar toolbar;

        internal ActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            this.toolbar = toolbar;
        }

        public virtual string Title {
            get { return toolbar.Title; }
            set { toolbar.Title = value; }
        }

        public bool DisplayHomeAsUpEnabled { get; private set; }

        public bool HomeButtonEnabled { get; private set; }

        public virtual void SetHomeAsUpIndicator (int resId)
        {
            toolbar.NavigationIconResId = resId;
        }

        public virtual void SetDisplayHomeAsUpEnabled (bool showHomeAsUp)
        {
            DisplayHomeAsUpEnabled = showHomeAsUp;
        }

        public virtual void SetHomeButtonEnabled (bool enabled)
        {
            HomeButtonEnabled = enabled;
        }
    }

    public partial class AppCompatActivity
    {
        public virtual ActionBar SupportActionBar { get; private set; }

        /// <summary>The toolbar becomes the action bar (none when null).</summary>
        public virtual void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar == null ? null : new ActionBar (toolbar);
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        /// <summary>Added, with a view, and not hidden.</summary>
        public bool IsVisible { get { return FragmentManager != null && FragmentManager.Fragments.Contains (this) && View != null && View.Visibility == ViewStates.Visible; } }

        public bool HasOptionsMenu { get; set; }

        public virtual void SetHasOptionsMenu (bool hasMenu)
        {
            HasOptionsMenu = hasMenu;
        }

        public virtual void OnPrepareOptionsMenu (IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected (IMenuItem item)
        {
            return false;
        }
    }

    public partial class FragmentManager
    {
        /// <summary>Pops the last back stack entry once the transactions before it have run (on the main looper).</summary>
        public virtual void PopBackStack ()
        {
            Enqueue (() => PopBackStackImmediate ());
        }
    }

    public partial class FragmentTransaction
    {
        public const int TransitNone = 0;
        public const int TransitFragmentOpen = 4097;
        public const int TransitFragmentClose = 8194;
        public const int TransitFragmentFade = 4099;

        public int Transition { get; private set; }

        public virtual FragmentTransaction SetTransition (int transit)
        {
            Transition = transit;
            return this;
        }
    }
}

namespace Java.IO
{
    /// <summary>A path on the machine's file system.</summary>
    [Register ("java/io/File", DoNotGenerateAcw = true)]
    public partial class File : Java.Lang.Object
    {
        public File (string pathname)
        {
            AbsolutePath = System.IO.Path.GetFullPath (pathname);
        }

        public File (File parent, string child) : this (System.IO.Path.Combine (parent.AbsolutePath, child))
        {
        }

        public virtual string AbsolutePath { get; private set; }

        public virtual string Path { get { return AbsolutePath; } }

        public virtual bool Exists ()
        {
            return System.IO.File.Exists (AbsolutePath) || System.IO.Directory.Exists (AbsolutePath);
        }

        public virtual bool Delete ()
        {
            if (System.IO.File.Exists (AbsolutePath)) {
                System.IO.File.Delete (AbsolutePath);
                return true;
            }
            return false;
        }

        public virtual bool Mkdirs ()
        {
            if (System.IO.Directory.Exists (AbsolutePath))
                return false;
            System.IO.Directory.CreateDirectory (AbsolutePath);
            return true;
        }

        public override string ToString () { return AbsolutePath; }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        public virtual void OnSaveInstanceState (Bundle outState)
        {
        }
    }
}

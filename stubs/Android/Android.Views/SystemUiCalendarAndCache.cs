// Stands in for the rest of Mono.Android that the tee-time results screens use: Java.Util.Calendar,
// the date picker and its dialog, Android.Graphics.Rect, the view's system UI flags and scroll
// change event, and AndroidX.Palette (the dominant colour of a bitmap's pixels).
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1,
        Month = 2,
        DayOfMonth = 5,
        HourOfDay = 11,
        Minute = 12
    }

    [Register ("java/util/Calendar", DoNotGenerateAcw = true)]
    public partial class Calendar : Java.Lang.Object
    {
        DateTimeOffset value;

        Calendar (DateTimeOffset value) { this.value = value; }

        public static Calendar Instance => new Calendar (DateTimeOffset.Now);

        public virtual Date Time {
            get { return new Date (value.ToUnixTimeMilliseconds ()); }
            set { this.value = DateTimeOffset.FromUnixTimeMilliseconds (value.Time).ToLocalTime (); }
        }

        public virtual long TimeInMillis => value.ToUnixTimeMilliseconds ();

        public virtual void Add (CalendarField field, int amount)
        {
            switch (field) {
            case CalendarField.Year: value = value.AddYears (amount); break;
            case CalendarField.Month: value = value.AddMonths (amount); break;
            case CalendarField.DayOfMonth: value = value.AddDays (amount); break;
            case CalendarField.HourOfDay: value = value.AddHours (amount); break;
            case CalendarField.Minute: value = value.AddMinutes (amount); break;
            }
        }
    }
}

namespace Android.App
{
    public partial class DatePickerDialog
    {
        readonly IOnDateSetListener listener;

        public DatePickerDialog (Context context, int themeResId, IOnDateSetListener listener, int year, int month, int dayOfMonth)
            : this (context, (EventHandler<DateSetEventArgs>) null, year, month, dayOfMonth)
        {
            this.listener = listener;
        }

        public partial interface IOnDateSetListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnDateSet (DatePicker view, int year, int month, int dayOfMonth);
        }
    }
}

namespace Android.Graphics
{
    public sealed partial class Rect
    {
        public Rect (int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public bool Contains (Rect r) => Left <= r.Left && Top <= r.Top && Right >= r.Right && Bottom >= r.Bottom;

        public bool Intersect (Rect r)
        {
            if (Left >= r.Right || r.Left >= Right || Top >= r.Bottom || r.Top >= Bottom)
                return false;
            Left = Math.Max (Left, r.Left);
            Top = Math.Max (Top, r.Top);
            Right = Math.Min (Right, r.Right);
            Bottom = Math.Min (Bottom, r.Bottom);
            return true;
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1,
        LightStatusBar = 8192
    }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 1,
        HideNavigation = 2,
        Fullscreen = 4,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        LightStatusBar = 8192
    }

    public partial class View
    {
        public virtual StatusBarVisibility SystemUiVisibility { get; set; }

        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        /// <summary>Scrolls the view by the host: tells the ScrollChange listeners.</summary>
        public virtual void ScrollTo (int x, int y)
        {
            var oldX = ScrollX;
            var oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            ScrollChange?.Invoke (this, new ScrollChangeEventArgs (x, y, oldX, oldY));
        }

        public int ScrollX { get; private set; }

        public int ScrollY { get; private set; }

        public partial class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs (int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                ScrollX = scrollX;
                ScrollY = scrollY;
                OldScrollX = oldScrollX;
                OldScrollY = oldScrollY;
            }

            public int ScrollX { get; }
            public int ScrollY { get; }
            public int OldScrollX { get; }
            public int OldScrollY { get; }
        }
    }

    public abstract partial class ViewGroup
    {
        /// <summary>The child's visible rectangle; the stand-in lays nothing out, so it is the child's size.</summary>
        public virtual bool GetChildVisibleRect (View child, Rect r, Point offset)
        {
            r.Left = 0;
            r.Top = 0;
            r.Right = child.Width;
            r.Bottom = child.Height;
            return child.Visibility == ViewStates.Visible;
        }
    }
}

namespace Android.Graphics
{
    [Register ("android/graphics/Point", DoNotGenerateAcw = true)]
    public partial class Point : Java.Lang.Object
    {
        public Point () { }
        public Point (int x, int y) { X = x; Y = y; }
        public int X { get; set; }
        public int Y { get; set; }
    }
}

namespace Android.Util
{
    /// <summary>
    /// A cache that keeps at most MaxSize units (SizeOf each entry, 1 by default), dropping the
    /// least recently used entries first.
    /// </summary>
    [Register ("android/util/LruCache", DoNotGenerateAcw = true)]
    public partial class LruCache : Java.Lang.Object
    {
        readonly System.Collections.Generic.LinkedList<(Java.Lang.Object key, Java.Lang.Object value)> entries = new System.Collections.Generic.LinkedList<(Java.Lang.Object, Java.Lang.Object)> ();

        public LruCache (int maxSize)
        {
            if (maxSize <= 0)
                throw new Java.Lang.IllegalArgumentException ("maxSize <= 0");
            MaxSize = maxSize;
        }

        public int MaxSize { get; }

        public int Size { get; private set; }

        protected virtual int SizeOf (Java.Lang.Object key, Java.Lang.Object value) => 1;

        System.Collections.Generic.LinkedListNode<(Java.Lang.Object key, Java.Lang.Object value)> Find (Java.Lang.Object key)
        {
            for (var node = entries.First; node != null; node = node.Next)
                if (Equals (node.Value.key, key))
                    return node;
            return null;
        }

        public Java.Lang.Object Get (Java.Lang.Object key)
        {
            var node = Find (key);
            if (node == null)
                return null;
            entries.Remove (node);
            entries.AddFirst (node);
            return node.Value.value;
        }

        public Java.Lang.Object Put (Java.Lang.Object key, Java.Lang.Object value)
        {
            var old = Find (key);
            if (old != null) {
                entries.Remove (old);
                Size -= SizeOf (old.Value.key, old.Value.value);
            }
            entries.AddFirst ((key, value));
            Size += SizeOf (key, value);
            while (Size > MaxSize && entries.Last != null) {
                var last = entries.Last.Value;
                entries.RemoveLast ();
                Size -= SizeOf (last.key, last.value);
            }
            return old?.Value.value;
        }
    }
}

namespace Java.Lang
{
    /// <summary>The running VM: its memory limit is the managed heap's.</summary>
    [Register ("java/lang/Runtime", DoNotGenerateAcw = true)]
    public partial class Runtime : Object
    {
        static readonly Runtime current = new Runtime ();

        public static Runtime GetRuntime () => current;

        public long MaxMemory () => System.GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes;
    }
}

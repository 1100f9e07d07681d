// Stand-in for the Android framework and Material pieces that the Compete app's course-play and
// competition screens use and that the other parts' stand-ins do not hold: the seek bar, the time
// picker and its dialog, the activity's soft input mode, the view tree observer, the linear
// interpolator, and Material's toggle button group. Views keep their state and call their
// listeners; nothing is drawn. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    [Register ("android/widget/SeekBar", DoNotGenerateAcw = true)]
    public partial class SeekBar : ProgressBar
    {
        IOnSeekBarChangeListener listener;

        public SeekBar (Context context) : base (context)
        {
        }

        public SeekBar (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public virtual int Min { get; set; }

        /// <summary>Kept inside Min..Max; a change is told to the listener as not from the user.</summary>
        public override int Progress {
            get { return base.Progress; }
            set {
                var old = base.Progress;
                base.Progress = Math.Max (Min, value);
                if (base.Progress != old)
                    listener?.OnProgressChanged (this, base.Progress, false);
            }
        }

        public virtual void SetOnSeekBarChangeListener (IOnSeekBarChangeListener l)
        {
            listener = l;
        }

        /// <summary>The user drags the thumb to a value, as the host does on a tap.</summary>
        public virtual void Drag (int progress)
        {
            listener?.OnStartTrackingTouch (this);
            var old = base.Progress;
            base.Progress = Math.Max (Min, progress);
            if (base.Progress != old)
                listener?.OnProgressChanged (this, base.Progress, true);
            listener?.OnStopTrackingTouch (this);
        }

        [Register ("android/widget/SeekBar$OnSeekBarChangeListener", "", "Android.Widget.SeekBar/IOnSeekBarChangeListenerInvoker")]
        public partial interface IOnSeekBarChangeListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnProgressChanged (SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch (SeekBar seekBar);
            void OnStopTrackingTouch (SeekBar seekBar);
        }
    }

    [Register ("android/widget/TimePicker", DoNotGenerateAcw = true)]
    public partial class TimePicker : FrameLayout
    {
        public TimePicker (Context context) : base (context)
        {
        }

        public TimePicker (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public virtual int Hour { get; set; }
        public virtual int Minute { get; set; }
    }
}

namespace Android.App
{
    [Register ("android/app/TimePickerDialog", DoNotGenerateAcw = true)]
    public partial class TimePickerDialog : AlertDialog
    {
        readonly IOnTimeSetListener listener;

        public TimePickerDialog (Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base (context)
        {
            this.listener = listener;
            TimePicker = new Android.Widget.TimePicker (context) { Hour = hourOfDay, Minute = minute };
            Is24HourView = is24HourView;
        }

        public Android.Widget.TimePicker TimePicker { get; }
        public bool Is24HourView { get; }

        /// <summary>Picks a time and confirms it, as the host does when the user taps OK.</summary>
        public virtual void PickTime (int hourOfDay, int minute)
        {
            TimePicker.Hour = hourOfDay;
            TimePicker.Minute = minute;
            listener?.OnTimeSet (TimePicker, hourOfDay, minute);
            Dismiss ();
        }

        [Register ("android/app/TimePickerDialog$OnTimeSetListener", "", "Android.App.TimePickerDialog/IOnTimeSetListenerInvoker")]
        public partial interface IOnTimeSetListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnTimeSet (Android.Widget.TimePicker view, int hourOfDay, int minute);
        }
    }

    public sealed partial class ActivityAttribute
    {
        public Android.Views.SoftInput WindowSoftInputMode { get; set; }
    }
}

namespace Android.Views
{
    /// <summary>
    /// Holds the layout and scroll listeners of a view tree. Nothing is laid out or scrolled here,
    /// so the host calls DispatchOnGlobalLayout or DispatchOnScrollChanged to run them.
    /// </summary>
    [Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
    public sealed partial class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> layoutListeners = new List<IOnGlobalLayoutListener> ();
        readonly List<IOnScrollChangedListener> scrollListeners = new List<IOnScrollChangedListener> ();

        public event EventHandler GlobalLayout;

        public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener)
        {
            layoutListeners.Add (listener);
        }

        public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener listener)
        {
            layoutListeners.Remove (listener);
        }

        public void AddOnScrollChangedListener (IOnScrollChangedListener listener)
        {
            scrollListeners.Add (listener);
        }

        public void DispatchOnGlobalLayout ()
        {
            GlobalLayout?.Invoke (this, EventArgs.Empty);
            foreach (var l in layoutListeners.ToArray ())
                l.OnGlobalLayout ();
        }

        public void DispatchOnScrollChanged ()
        {
            foreach (var l in scrollListeners.ToArray ())
                l.OnScrollChanged ();
        }

        [Register ("android/view/ViewTreeObserver$OnGlobalLayoutListener", "", "Android.Views.ViewTreeObserver/IOnGlobalLayoutListenerInvoker")]
        public partial interface IOnGlobalLayoutListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnGlobalLayout ();
        }

        [Register ("android/view/ViewTreeObserver$OnScrollChangedListener", "", "Android.Views.ViewTreeObserver/IOnScrollChangedListenerInvoker")]
        public partial interface IOnScrollChangedListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnScrollChanged ();
        }
    }

    public partial class View
    {
        ViewTreeObserver viewTreeObserver;

        /// <summary>The root view's observer serves the whole tree, as on Android.</summary>
        public ViewTreeObserver ViewTreeObserver {
            get {
                var root = this;
                while (root.Parent is View parent)
                    root = parent;
                return root.viewTreeObserver ??= new ViewTreeObserver ();
            }
        }
    }
}

namespace Android.Views.Animations
{
    [Register ("android/view/animation/LinearInterpolator", DoNotGenerateAcw = true)]
    public partial class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
        public LinearInterpolator ()
        {
        }

        public float GetInterpolation (float input)
        {
            return input;
        }
    }
}

namespace Google.Android.Material.Button
{
    [Register ("com/google/android/material/button/MaterialButton", DoNotGenerateAcw = true)]
    public partial class MaterialButton : global::Android.Widget.Button, global::Android.Widget.ICheckable
    {
        bool isChecked;

        public MaterialButton (Context context) : base (context)
        {
        }

        public MaterialButton (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        /// <summary>A change is told to the toggle group that holds the button.</summary>
        public virtual bool Checked {
            get { return isChecked; }
            set {
                if (isChecked == value)
                    return;
                isChecked = value;
                (Parent as MaterialButtonToggleGroup)?.OnChildChecked (this, value);
            }
        }
    }

    [Register ("com/google/android/material/button/MaterialButtonToggleGroup", DoNotGenerateAcw = true)]
    public partial class MaterialButtonToggleGroup : global::Android.Widget.LinearLayout
    {
        readonly List<IOnButtonCheckedListener> listeners = new List<IOnButtonCheckedListener> ();

        public MaterialButtonToggleGroup (Context context) : base (context)
        {
        }

        public MaterialButtonToggleGroup (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public virtual bool SingleSelection { get; set; }
        public virtual bool SelectionRequired { get; set; }

        public virtual void AddOnButtonCheckedListener (IOnButtonCheckedListener listener)
        {
            listeners.Add (listener);
        }

        internal void OnChildChecked (MaterialButton button, bool isChecked)
        {
            if (isChecked && SingleSelection) {
                for (int i = 0; i < ChildCount; i++) {
                    if (GetChildAt (i) is MaterialButton other && other != button && other.Checked)
                        other.Checked = false;
                }
            }
            foreach (var l in listeners.ToArray ())
                l.OnButtonChecked (this, button.Id, isChecked);
        }

        [Register ("com/google/android/material/button/MaterialButtonToggleGroup$OnButtonCheckedListener", "", "Google.Android.Material.Button.MaterialButtonToggleGroup/IOnButtonCheckedListenerInvoker")]
        public partial interface IOnButtonCheckedListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnButtonChecked (MaterialButtonToggleGroup p0, int checkedId, bool isChecked);
        }
    }
}

namespace Android.Widget
{
    public partial class NumberPicker
    {
        IOnValueChangeListener valueChangeListener;

        /// <summary>The listener hears the same changes as ValueChanged.</summary>
        public virtual void SetOnValueChangedListener (IOnValueChangeListener onValueChangedListener)
        {
            if (valueChangeListener == null && onValueChangedListener != null)
                ValueChanged += (sender, e) => valueChangeListener?.OnValueChange (this, e.OldVal, e.NewVal);
            valueChangeListener = onValueChangedListener;
        }

        [Register ("android/widget/NumberPicker$OnValueChangeListener", "", "Android.Widget.NumberPicker/IOnValueChangeListenerInvoker")]
        public partial interface IOnValueChangeListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnValueChange (NumberPicker picker, int oldVal, int newVal);
        }
    }
}

namespace Android.Views
{
    public enum DescendantFocusability
    {
        BeforeDescendants = 131072,
        AfterDescendants = 262144,
        BlockDescendants = 393216
    }

    public partial class ViewGroup
    {
        public virtual DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;
    }
}

namespace Android.Views
{
    public partial class View
    {
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        /// <summary>The view gains or loses focus, as the host does on a tap elsewhere; the listener and the event hear it.</summary>
        public virtual void DispatchFocusChange (bool hasFocus)
        {
            OnFocusChangeListener?.OnFocusChange (this, hasFocus);
            FocusChange?.Invoke (this, new FocusChangeEventArgs (hasFocus));
        }

        public partial class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs (bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; private set; }
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        public event EventHandler<PageScrolledEventArgs> PageScrolled;

        /// <summary>The pager scrolls over a page, as the host does while the user drags.</summary>
        public virtual void DispatchPageScrolled (int position, float positionOffset, int positionOffsetPixels)
        {
            PageScrolled?.Invoke (this, new PageScrolledEventArgs (position, positionOffset, positionOffsetPixels));
        }

        public partial class PageScrolledEventArgs : EventArgs
        {
            public PageScrolledEventArgs (int position, float positionOffset, int positionOffsetPixels)
            {
                Position = position;
                PositionOffset = positionOffset;
                PositionOffsetPixels = positionOffsetPixels;
            }

            public int Position { get; private set; }
            public float PositionOffset { get; private set; }
            public int PositionOffsetPixels { get; private set; }
        }
    }
}

// Stands in for the Android widgets that the course-play and SmartPlay screens use: compound
// buttons (radio buttons, radio groups, switches), number pickers, the segmented group (a radio
// group of segments), the AppCompat toolbar, switch and radio button, colour state lists, the
// pull-to-refresh listener and the Material bottom sheet dialog fragment. Views keep their state
// (checked, value, title, listeners); nothing is drawn. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Widget
{
    public partial interface ICheckable : IJavaObject, Java.Interop.IJavaPeerable
    {
        bool Checked { get; set; }
    }

    [Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract partial class CompoundButton : Button, ICheckable
    {
        protected CompoundButton (Context context) : base (context)
        {
        }

        protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected CompoundButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        bool isChecked;

        /// <summary>Setting another value raises CheckedChange (and tells the radio group).</summary>
        public virtual bool Checked {
            get { return isChecked; }
            set {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
                (Parent as RadioGroup)?.OnChildChecked (this, value);
            }
        }

        public virtual Android.Graphics.Drawables.Drawable ButtonDrawable { get; set; }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A tap toggles the button (a radio button only turns on).</summary>
        public override bool PerformClick ()
        {
            if (Enabled)
                Toggle ();
            return base.PerformClick ();
        }

        public virtual void Toggle ()
        {
            Checked = !Checked;
        }

        public partial class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs (bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; private set; }
        }
    }

    [Register ("android/widget/RadioButton", DoNotGenerateAcw = true)]
    public partial class RadioButton : CompoundButton
    {
        public RadioButton (Context context) : base (context)
        {
        }

        public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected RadioButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public override void Toggle ()
        {
            if (!Checked)
                Checked = true;
        }
    }

    [Register ("android/widget/Switch", DoNotGenerateAcw = true)]
    public partial class Switch : CompoundButton
    {
        public Switch (Context context) : base (context)
        {
        }

        public Switch (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected Switch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual Android.Graphics.Drawables.Drawable TrackDrawable { get; set; } = new Android.Graphics.Drawables.ColorDrawable (Android.Graphics.Color.Black);

        public virtual Android.Graphics.Drawables.Drawable ThumbDrawable { get; set; } = new Android.Graphics.Drawables.ColorDrawable (Android.Graphics.Color.White);
    }

    /// <summary>Keeps one of its radio buttons checked: CheckedRadioButtonId is its id (-1 for none).</summary>
    [Register ("android/widget/RadioGroup", DoNotGenerateAcw = true)]
    public partial class RadioGroup : LinearLayout
    {
        public RadioGroup (Context context) : base (context)
        {
        }

        public RadioGroup (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected RadioGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        bool checking;

        public virtual int CheckedRadioButtonId { get; private set; } = -1;

        /// <summary>As the framework's, a radio button added with no id gets a generated one (the group checks by id).</summary>
        public override void AddView (View child, int index)
        {
            if (child is RadioButton && (child.Id == 0 || child.Id == -1))
                child.Id = GenerateViewId ();
            base.AddView (child, index);
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Check (int id)
        {
            if (id == CheckedRadioButtonId)
                return;
            checking = true;
            for (int i = 0; i < ChildCount; i++) {
                if (GetChildAt (i) is CompoundButton button)
                    button.Checked = button.Id == id;
            }
            checking = false;
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke (this, new CheckedChangeEventArgs (id));
        }

        public virtual void ClearCheck ()
        {
            Check (-1);
        }

        internal void OnChildChecked (CompoundButton button, bool isChecked)
        {
            if (!checking && isChecked)
                Check (button.Id);
        }

        public partial class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs (int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; private set; }
        }
    }

    /// <summary>Holds a value between MinValue and MaxValue; the user's choice raises ValueChanged.</summary>
    [Register ("android/widget/NumberPicker", DoNotGenerateAcw = true)]
    public partial class NumberPicker : LinearLayout
    {
        public NumberPicker (Context context) : base (context)
        {
        }

        public NumberPicker (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected NumberPicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        int value;
        int maxValue;

        public virtual int MinValue { get; set; }

        public virtual int MaxValue {
            get { return maxValue; }
            set {
                maxValue = value;
                if (this.value > value)
                    this.value = value;
            }
        }

        public virtual int Value {
            get { return value; }
            set { this.value = Math.Max (MinValue, Math.Min (MaxValue, value)); }
        }

        public virtual bool WrapSelectorWheel { get; set; }

        public IFormatter Formatter { get; private set; }

        public virtual void SetFormatter (IFormatter formatter)
        {
            Formatter = formatter;
        }

        /// <summary>The text shown for the value, through the formatter when there is one.</summary>
        public string DisplayedValue => Formatter != null ? Formatter.Format (Value) : Value.ToString ();

        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        /// <summary>The user scrolls the picker to a value.</summary>
        public void Choose (int newValue)
        {
            var old = Value;
            Value = newValue;
            if (old != Value)
                ValueChanged?.Invoke (this, new ValueChangeEventArgs (this, old, Value));
        }

        [Register ("android/widget/NumberPicker$Formatter", "", "Android.Widget.NumberPicker/IFormatterInvoker")]
        public partial interface IFormatter : IJavaObject, Java.Interop.IJavaPeerable
        {
            string Format (int value);
        }

        public partial class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs (NumberPicker picker, int oldVal, int newVal)
            {
                Picker = picker;
                OldVal = oldVal;
                NewVal = newVal;
            }

            public NumberPicker Picker { get; private set; }

            public int OldVal { get; private set; }

            public int NewVal { get; private set; }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/AppCompatRadioButton", DoNotGenerateAcw = true)]
    public partial class AppCompatRadioButton : RadioButton
    {
        public AppCompatRadioButton (Context context) : base (context)
        {
        }

        public AppCompatRadioButton (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected AppCompatRadioButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("androidx/appcompat/widget/SwitchCompat", DoNotGenerateAcw = true)]
    public partial class SwitchCompat : CompoundButton
    {
        public SwitchCompat (Context context) : base (context)
        {
        }

        public SwitchCompat (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected SwitchCompat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    /// <summary>Holds its title; a tap on its navigation (up) button raises NavigationClick.</summary>
    [Register ("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
    public partial class Toolbar : ViewGroup
    {
        public Toolbar (Context context) : base (context)
        {
        }

        public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected Toolbar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual string Title { get; set; }

        /// <summary>The drawable resource of the navigation button, 0 when none.</summary>
        public int NavigationIconResId { get; set; }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        /// <summary>The user taps the navigation button: its listener hears it, else the action bar's Home item is selected.</summary>
        public void PerformNavigationClick ()
        {
            if (NavigationClick != null)
                NavigationClick (this, new NavigationClickEventArgs (this));
            else
                SelectHome ();
        }

        public partial class NavigationClickEventArgs : EventArgs
        {
            public NavigationClickEventArgs (View view)
            {
                View = view;
            }

            public View View { get; private set; }
        }
    }
}

namespace Android.Support.V7.Widget
{
    [Register ("android/support/v7/widget/Toolbar", DoNotGenerateAcw = true)]
    public partial class Toolbar : AndroidX.AppCompat.Widget.Toolbar
    {
        public Toolbar (Context context) : base (context)
        {
        }

        public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected Toolbar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace CyleRa.Droid.Views
{
    /// <summary>A radio group drawn as joined segments (the segmented-control widget library).</summary>
    [Register ("info/hoang8f/android/segmented/SegmentedGroup", DoNotGenerateAcw = true)]
    public partial class SegmentedGroup : RadioGroup
    {
        public SegmentedGroup (Context context) : base (context)
        {
        }

        public SegmentedGroup (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected SegmentedGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>Colours per view state: the first state set that matches gives the colour.</summary>
    [Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
    public partial class ColorStateList : Java.Lang.Object
    {
        readonly int[][] states;
        readonly int[] colors;

        public ColorStateList (int[][] states, int[] colors)
        {
            this.states = states;
            this.colors = colors;
        }

        public static ColorStateList ValueOf (Android.Graphics.Color color)
        {
            return new ColorStateList (new[] { new int[0] }, new int[] { color });
        }

        public virtual int DefaultColor => colors.Length > 0 ? colors[colors.Length - 1] : 0;

        public virtual int GetColorForState (int[] stateSet, int defaultColor)
        {
            for (int i = 0; i < states.Length; i++) {
                var matches = true;
                foreach (var state in states[i]) {
                    var on = Array.IndexOf (stateSet ?? new int[0], Math.Abs (state)) >= 0;
                    if (on != state > 0) {
                        matches = false;
                        break;
                    }
                }
                if (matches)
                    return colors[i];
            }
            return defaultColor;
        }
    }
}

namespace Android.Views
{
    public partial class View
    {
        public virtual Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
    }
}

namespace Android
{
    public sealed partial class Resource
    {
        public static partial class Attribute
        {
            public const int StateChecked = 16842912;
            public const int StateEnabled = 16842910;
            public const int StatePressed = 16842919;
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public partial class SwipeRefreshLayout
    {
        [Register ("androidx/swiperefreshlayout/widget/SwipeRefreshLayout$OnRefreshListener", "", "AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout/IOnRefreshListenerInvoker")]
        public partial interface IOnRefreshListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnRefresh ();
        }

        /// <summary>The listener hears each pull, as Refresh's handlers do.</summary>
        public virtual void SetOnRefreshListener (IOnRefreshListener listener)
        {
            if (listener != null)
                Refresh += (sender, e) => listener.OnRefresh ();
        }
    }
}

namespace Google.Android.Material.BottomSheet
{
    [Register ("com/google/android/material/bottomsheet/BottomSheetDialogFragment", DoNotGenerateAcw = true)]
    public partial class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
    {
        public BottomSheetDialogFragment ()
        {
        }

        protected BottomSheetDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

// Stands in for Mono.Android's Android.Widget buttons, bars, layouts and toasts that the tee-time
// results screens use: views keep their state (checked, rating, progress) and fire their listeners.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract partial class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton (Context context) : base (context) { }
        protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public virtual bool Checked {
            get { return isChecked; }
            set {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
            }
        }

        public virtual void Toggle ()
        {
            Checked = !Checked;
        }

        public override bool PerformClick ()
        {
            Toggle ();
            return base.PerformClick ();
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public partial class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    [Register ("android/widget/RadioButton", DoNotGenerateAcw = true)]
    public partial class RadioButton : CompoundButton
    {
        public RadioButton (Context context) : base (context) { }
        public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public override void Toggle ()
        {
            // A radio button is only turned on by a tap; its group turns the others off.
            if (!Checked)
                Checked = true;
        }
    }

    [Register ("android/widget/RadioGroup", DoNotGenerateAcw = true)]
    public partial class RadioGroup : LinearLayout
    {
        public RadioGroup (Context context) : base (context) { }
        public RadioGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public virtual int CheckedRadioButtonId { get; private set; } = -1;

        public virtual void Check (int id)
        {
            if (id == CheckedRadioButtonId)
                return;
            CheckedRadioButtonId = id;
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt (i) is RadioButton button)
                    button.Checked = button.Id == id;
            CheckedChange?.Invoke (this, new CheckedChangeEventArgs (id));
        }

        public virtual void ClearCheck ()
        {
            Check (-1);
        }

        public override void AddView (View child)
        {
            base.AddView (child);
            if (child is RadioButton button)
                button.CheckedChange += (s, e) => { if (e.IsChecked) Check (button.Id); };
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public partial class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs (int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
    }

    [Register ("android/widget/CheckBox", DoNotGenerateAcw = true)]
    public partial class CheckBox : CompoundButton
    {
        public CheckBox (Context context) : base (context) { }
        public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
    }

    [Register ("android/widget/Switch", DoNotGenerateAcw = true)]
    public partial class Switch : CompoundButton
    {
        public Switch (Context context) : base (context) { }
        public Switch (Context context, IAttributeSet attrs) : base (context, attrs) { }
    }

    [Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public partial class ProgressBar : View
    {
        public ProgressBar (Context context) : base (context) { }
        public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public virtual int Progress { get; set; }
        public virtual int Max { get; set; } = 100;
        public virtual bool Indeterminate { get; set; }
    }

    [Register ("android/widget/RatingBar", DoNotGenerateAcw = true)]
    public partial class RatingBar : ProgressBar
    {
        public RatingBar (Context context) : base (context) { }
        public RatingBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public virtual float Rating { get; set; }
        public virtual float StepSize { get; set; } = 0.5f;
        public virtual int NumStars { get; set; } = 5;
    }

    [Register ("android/widget/ScrollView", DoNotGenerateAcw = true)]
    public partial class ScrollView : FrameLayout
    {
        public ScrollView (Context context) : base (context) { }
        public ScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }
    }

    [Register ("android/widget/Toast", DoNotGenerateAcw = true)]
    public partial class Toast : Java.Lang.Object
    {
        /// <summary>The text of the toast last shown, for the host's screen dump.</summary>
        public static string LastShown { get; private set; }

        Toast (string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }
        public ToastLength Duration { get; }

        public static Toast MakeText (Context context, string text, ToastLength duration)
        {
            return new Toast (text, duration);
        }

        public static Toast MakeText (Context context, int resId, ToastLength duration)
        {
            return new Toast (context.Resources.GetString (resId), duration);
        }

        public virtual void Show ()
        {
            LastShown = Text;
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}

// Stands in for Mono.Android's Android.Widget buttons, bars, layouts and toasts that the tee-time
// results screens use: views keep their state (checked, rating, progress) and fire their listeners.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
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

    [Register ("android/widget/Switch", DoNotGenerateAcw = true)]
    public partial class Switch : CompoundButton
    {
        public Switch (Context context) : base (context) { }
        public Switch (Context context, IAttributeSet attrs) : base (context, attrs) { }
    }

    public partial class RatingBar
    {
        public virtual float StepSize { get; set; } = 0.5f;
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

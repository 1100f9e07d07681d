// Stands in for Mono.Android's Android.Widget buttons, bars, layouts and toasts that the tee-time
// results screens use: views keep their state (checked, rating, progress) and fire their listeners.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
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

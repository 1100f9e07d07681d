// Stand-in for Mono.Android's Android.Widget.TextView and EditText: they keep their text and hand
// each change to their text watchers. Nothing is drawn. Only the members that the project's files
// call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    [Register ("android/widget/TextView", DoNotGenerateAcw = true)]
    public partial class TextView : View
    {
        readonly List<ITextWatcher> watchers = new List<ITextWatcher> ();
        string text = "";

        public TextView (Context context) : base (context)
        {
        }

        public TextView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public TextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        public TextView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual string Text {
            get { return text; }
            set { SetText (value); }
        }

        public virtual ICharSequence TextFormatted {
            get { return new Java.Lang.String (text); }
            set { SetText (value == null ? null : value.ToString ()); }
        }

        public void SetText (string value)
        {
            value = value ?? "";
            var before = new Java.Lang.String (text);
            foreach (var w in watchers.ToArray ())
                w.BeforeTextChanged (before, 0, text.Length, value.Length);
            var oldLength = text.Length;
            text = value;
            var after = new Java.Lang.String (text);
            foreach (var w in watchers.ToArray ())
                w.OnTextChanged (after, 0, oldLength, text.Length);
            TextChanged?.Invoke (this, new TextChangedEventArgs (after, 0, oldLength, text.Length));
            foreach (var w in watchers.ToArray ())
                w.AfterTextChanged (null);
            AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs (null));
        }

        public void SetText (ICharSequence value)
        {
            SetText (value == null ? null : value.ToString ());
        }

        public virtual void AddTextChangedListener (ITextWatcher watcher)
        {
            watchers.Add (watcher);
        }

        public virtual void RemoveTextChangedListener (ITextWatcher watcher)
        {
            watchers.Remove (watcher);
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public virtual string Hint { get; set; }

        public virtual string Error { get; set; }

        public virtual Android.Text.Method.IMovementMethod MovementMethod { get; set; }

        public Android.Graphics.Color CurrentTextColor { get; private set; } = Android.Graphics.Color.Black;

        public virtual void SetTextColor (Android.Graphics.Color color)
        {
            CurrentTextColor = color;
        }

        /// <summary>The text size in pixels.</summary>
        public virtual float TextSize { get; set; } = 14f;

        public virtual void SetTextSize (ComplexUnitType unit, float size)
        {
            TextSize = TypedValue.ApplyDimension (unit, size, Resources.DisplayMetrics);
        }

        readonly Android.Graphics.Drawables.Drawable[] compoundDrawables = new Android.Graphics.Drawables.Drawable [4];

        public virtual void SetCompoundDrawablesRelative (Android.Graphics.Drawables.Drawable start, Android.Graphics.Drawables.Drawable top, Android.Graphics.Drawables.Drawable end, Android.Graphics.Drawables.Drawable bottom)
        {
            compoundDrawables [0] = start;
            compoundDrawables [1] = top;
            compoundDrawables [2] = end;
            compoundDrawables [3] = bottom;
        }

        public virtual void SetCompoundDrawablesWithIntrinsicBounds (Android.Graphics.Drawables.Drawable left, Android.Graphics.Drawables.Drawable top, Android.Graphics.Drawables.Drawable right, Android.Graphics.Drawables.Drawable bottom)
        {
            SetCompoundDrawablesRelative (left, top, right, bottom);
        }

        public virtual Android.Graphics.Drawables.Drawable[] GetCompoundDrawablesRelative ()
        {
            return (Android.Graphics.Drawables.Drawable[]) compoundDrawables.Clone ();
        }
    }

    [Register ("android/widget/EditText", DoNotGenerateAcw = true)]
    public partial class EditText : TextView
    {
        public EditText (Context context) : base (context)
        {
        }

        public EditText (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public EditText (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        public EditText (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/widget/Adapter", "", "Android.Widget.IAdapterInvoker")]
    public partial interface IAdapter : IJavaObject, Java.Interop.IJavaPeerable
    {
        int Count { get; }
        Java.Lang.Object GetItem (int position);
        long GetItemId (int position);
        View GetView (int position, View convertView, ViewGroup parent);
    }
}

namespace Android.Text
{
    public partial class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs (IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; private set; }
        public int Start { get; private set; }
        public int BeforeCount { get; private set; }
        public int AfterCount { get; private set; }
    }

    public partial class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs (IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; private set; }
    }
}

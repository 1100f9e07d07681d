using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace CyleRa.Compete.Droid.Common.Views
{
    /// <summary>
    /// A text field that reports the back key pressed while it has the keyboard, before the
    /// keyboard takes it, so the screen can put the field away.
    /// </summary>
    public class CustomEditText : EditText
    {
        public event EventHandler BackPressed;

        public CustomEditText(Context context) : base(context)
        {
        }

        public CustomEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The back key reaching the field ahead of the keyboard.
        /// </summary>
        public virtual bool OnBackKeyPreIme()
        {
            BackPressed?.Invoke(this, EventArgs.Empty);
            return false;
        }
    }
}

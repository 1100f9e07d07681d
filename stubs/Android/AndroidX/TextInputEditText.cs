// Stands in for Google Material's TextInputEditText: a text field inside a TextInputLayout; it keeps
// its text as EditText does.
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.TextField
{
    [Register ("com/google/android/material/textfield/TextInputEditText", DoNotGenerateAcw = true)]
    public partial class TextInputEditText : global::Android.Widget.EditText
    {
        public TextInputEditText (Context context) : base (context)
        {
        }

        public TextInputEditText (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }
}

/*
 * Sets hints and errors on an EditText. They go to the enclosing TextInputLayout when one is found
 * within four parent levels, and otherwise to the EditText itself.
 */
using Android.Widget;
using Google.Android.Material.TextField;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public static class TextInputUtil
    {
        public static TextInputLayout GetParentInputLayout(EditText editText)
        {
            TextInputLayout parent = null;
            // A null EditText yields a null parent here, so the search returns null.
            var parentView = editText?.Parent;
            // Example: for EditText → FrameLayout → TextInputLayout, the layout is found on the
            // second step; ancestors beyond four levels are never checked.
            for (var i = 0; i < 4; i++)
            {
                if (parentView == null)
                {
                    break;
                }
                else if (parentView is TextInputLayout)
                {
                    parent = parentView as TextInputLayout;
                    break;
                }
                else
                {
                    parentView = parentView.Parent;
                }
            }
            return parent;
        }

        public static void SetHint(EditText editText, string hint)
        {
            var pInputlayout = GetParentInputLayout(editText);
            // On a TextInputLayout the hint floats above the field and the error appears below it.
            if (pInputlayout != null)
                pInputlayout.Hint = hint;
            else
                editText.Hint = hint;
        }

        public static void SetError(EditText editText, string error)
        {
            var pInputlayout = GetParentInputLayout(editText);
            if (pInputlayout != null)
                pInputlayout.Error = error;
            else
                editText.Error = error;
        }
    }
}

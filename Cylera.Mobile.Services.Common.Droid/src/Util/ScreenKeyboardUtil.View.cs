using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace Cylera.Mobile.Services.Common.Droid.Util
{
    public static partial class ScreenKeyboardUtil
    {
        /// <summary>
        /// Hides the soft keyboard that the view's window shows; without a view nothing happens.
        /// </summary>
        public static void HideKeyboard(View view)
        {
            if (view == null)
            {
                return;
            }
            var inputMethodManager = view.Context?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            inputMethodManager?.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }
    }
}

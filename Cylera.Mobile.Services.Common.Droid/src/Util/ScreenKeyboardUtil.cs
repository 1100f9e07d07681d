using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace Cylera.Mobile.Services.Common.Droid.Util
{
    public static partial class ScreenKeyboardUtil
    {
        /// <summary>
        /// Hides the soft keyboard of the activity's focused view; without an activity or a
        /// focused view nothing happens.
        /// </summary>
        public static void HideKeyboard(Activity activity)
        {
            var view = activity?.CurrentFocus;
            if (view == null)
            {
                return;
            }
            var inputMethodManager = activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
            inputMethodManager?.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Focuses the view and shows the soft keyboard for it.
        /// </summary>
        public static void ShowKeyboard(View view)
        {
            if (view == null)
            {
                return;
            }
            view.RequestFocus();
            var inputMethodManager = view.Context?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            inputMethodManager?.ShowSoftInput(view, ShowFlags.Implicit);
        }
    }
}

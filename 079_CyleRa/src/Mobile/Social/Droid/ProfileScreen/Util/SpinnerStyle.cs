/*
 * Colors the text of a spinner's selected item blue when enabled and dark grey when disabled.
 */
using Android.Content.Res;
using Android.Widget;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Util
{
    public static class SpinnerStyle
    {
        public static void SetBlueStyle(this Spinner spinner, bool enabled = true)
        {
            // Nothing happens when there is no selected view or it is not a TextView, for example
            // before the adapter has produced one.
            if (spinner.SelectedView is TextView)
            {
                var textView = spinner.SelectedView as TextView;
                var colorId = enabled 
                    ? Resource.Color.cylera_blue 
                    : Resource.Color.grey_900;
                var colorState = textView.Context.GetColorStateList(colorId);
                textView.SetTextColor(colorState);
            }
        }
    }
}

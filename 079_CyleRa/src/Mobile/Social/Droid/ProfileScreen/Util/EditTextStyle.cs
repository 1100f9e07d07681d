/*
 * Sets an edit field's text color from a fixed palette according to its enabled state. There is a
 * light variant (white or grey 200) and a blue variant (blue or grey 900).
 */
using Android.Content.Res;
using Android.Widget;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Util
{
    public static class EditTextStyle
    {
        public static void SetLightStyle(this EditText textField, bool enabled = true)
        {
            var colorId = enabled 
                ? Resource.Color.primary_text_white 
                : Resource.Color.grey_200;
            
            // The color id is resolved through the field's own context, so the result follows that
            // context's theme.
            var colorState = textField.Context.GetColorStateList(colorId);
            textField.SetTextColor(colorState);
        }

        public static void SetBlueStyle(this EditText textField, bool enabled = true)
        {
            var colorId = enabled 
                ? Resource.Color.cylera_blue
                : Resource.Color.grey_900;
            
            var colorState = textField.Context.GetColorStateList(colorId);
            textField.SetTextColor(colorState);
        }
    }
}

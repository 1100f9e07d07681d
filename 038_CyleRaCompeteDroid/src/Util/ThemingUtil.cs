/*
 * Styles a TextView as a button: it centres the text, then sets the background and text colour by
 * ControlStyle and the text size by TextStyle. A style without a case in a switch leaves that part
 * of the view as it was, so calls only overwrite what their matching cases set.
 */
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Util;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Compete.Droid.Util
{
    // Wires basic declared view states to competes visual style.
    public static class ThemingUtil
    {
        public static void ApplyStyle(this TextView button,
            ControlStyle controlStyle = ControlStyle.Primary,
            TextStyle textStyle = TextStyle.Primary)
        {
            button.Gravity = GravityFlags.Center;
            // TextAlignment.Gravity makes the alignment follow the Gravity set on the line above.
            button.TextAlignment = TextAlignment.Gravity;
            
            switch (controlStyle)
            {
                case ControlStyle.Primary:
                    button.SetBackgroundResource(Resource.Drawable.compete_button_secondary);
                    button.SetTextColor(DroidColors.ControlTextNormal);
                    break;
                case ControlStyle.Important:
                    button.SetBackgroundResource(Resource.Drawable.compete_button_important);
                    button.SetTextColor(DroidColors.ControlTextNormalSecondary);
                    break;
                case ControlStyle.Danger:
                    button.SetBackgroundResource(Resource.Drawable.compete_button_danger);
                    button.SetTextColor(DroidColors.ControlTextNormalTertiary);
                    break;
                case ControlStyle.TextPrimary:
                    button.SetBackgroundResource(Resource.Drawable.compete_text_button_primary);
                    // Both text styles share one text colour; they differ only in their background
                    // drawables.
                    button.SetTextColor(ColorUtil.GetColorFromResource(button.Context, Resource.Color.color_scoreboard_eagle));
                    break;
                case ControlStyle.TextSecondary:
                    button.SetBackgroundResource(Resource.Drawable.compete_text_button_secondary);
                    button.SetTextColor(ColorUtil.GetColorFromResource(button.Context, Resource.Color.color_scoreboard_eagle));
                    break;
                // Disabled changes only the look and leaves Clickable and Enabled alone, so
                // callers switch those themselves, as the guest e-mail fragment does.
                case ControlStyle.Disabled:
                    button.SetBackgroundResource(Resource.Drawable.compete_button_disabled);
                    button.SetTextColor(Color.White);
                    break;
                // Unlisted control styles keep the existing background and text colour.
                default:
                    break;
            }

            switch (textStyle)
            {
                case TextStyle.Primary:
                    // Sizes are in sp, so they scale with the user's font-size setting: 14 for
                    // Primary and 12 for Secondary.
                    button.SetTextSize(ComplexUnitType.Sp, 14);
                    break;
                case TextStyle.Secondary:
                    button.SetTextSize(ComplexUnitType.Sp, 12);
                    break;
                default:
                    break;
            }
        }
    }
}

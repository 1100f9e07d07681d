/*
 * Holds UI helpers for the app: conversions between Android and System.Drawing colours, toolbar
 * setup, a single-colour ColorStateList and a blocking error dialog.
 */
using System.Drawing;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Color = Android.Graphics.Color;

namespace Cylera.Smart.Play.Droid.Utils
{
    public static class UiUtils
    {
        public static System.Drawing.Color ToSystemColor(this Color color) => System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);

        /// <summary>
        /// Android's Color constructor takes red, green, blue and then alpha, the reverse of
        /// FromArgb's alpha-first order above.
        /// </summary>
        public static Color ToPlatformColor(this System.Drawing.Color color) => new Color(color.R, color.G, color.B, color.A);

        /// <summary>
        /// Installs the toolbar as the support action bar with a title and an up button, and routes
        /// navigation clicks to backBtnAction.
        /// </summary>
        public static void SetupToolbar(AppCompatActivity activity, Toolbar toolbar, string title, global::System.Action backBtnAction = null)
        {
            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.Title = title;
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);

            // Each call adds another handler, so calling this twice on one toolbar runs the action
            // twice per click.
            toolbar.NavigationClick += (sender, e) =>
            {
                backBtnAction?.Invoke();
            };
        }

        public static ColorStateList GetCustomColor(Context context, int colorRes)
        {
            var states = new[]
            {
                // enabled
                new[] { global::Android.Resource.Attribute.StateEnabled },

                // disabled
                new[] { -global::Android.Resource.Attribute.StateEnabled },

                // unchecked
                new[] { -global::Android.Resource.Attribute.StateChecked },

                // pressed
                new[] { global::Android.Resource.Attribute.StatePressed }
            };

            // Every state maps to this one colour, so the list gives the same colour whatever the
            // view's state.
            var platformColor = new Color(context.GetColor(colorRes));

            int[] colors = {
                platformColor,   // enabled colour
		        platformColor,   // disabled colour
		        platformColor,   // unchecked colour
		        platformColor    // pressed colour
            };

            return new ColorStateList(states, colors);
        }

        /// <summary>
        /// Builds a non-cancelable alert, so only the button closes it; the optional action runs
        /// when that button is pressed.
        /// </summary>
        public static void ShowErrorMessage(this Context context, string message, string title = null, global::System.Action action = null, string okBtn = "OK")
        {
            var builder = new global::Android.App.AlertDialog.Builder(context);
            builder.SetTitle(title);
            builder.SetMessage(message);
            builder.SetPositiveButton(okBtn, (senderAlert, args) =>
            {
                action?.Invoke();
            });
            Dialog dialog = builder.Create();
            dialog.SetCancelable(false);
            dialog.Show();
        }
    }
}

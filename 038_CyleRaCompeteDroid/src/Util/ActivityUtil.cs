using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.Activity;
using CyleRa.Compete.Droid.Services.DeviceServices;
using Splat;

namespace CyleRa.Compete.Droid.Util
{
    public static class ActivityUtil
    {
        /// <summary>
        /// Sets the color of the status bar for a given activity.
        /// </summary>
        /// <param name="activity">Activity.</param>
        /// <param name="color">Color.</param>
        public static void SetStatusBarColor(this Activity activity, Color color)
        {
            // API level 21 is Lollipop, the first release with Window.SetStatusBarColor. On older
            // devices the call does nothing.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                // Translucent status must be cleared and system bar background drawing enabled,
                // otherwise the window does not draw the status bar colour.
                activity.Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                activity.Window.SetStatusBarColor(color);
            }
        }

        /// <summary>
        /// Colours the status bar of an edge-to-edge activity: from API 35 the window draws behind
        /// the bars, so the activity paints the view behind them in its insets listener; before,
        /// the window's status bar takes the colour.
        /// </summary>
        public static void SetStatusBarColorEdgeSupport(this Activity activity, Window window, string hexColor)
        {
            if ((int)Build.VERSION.SdkInt > 34)
            {
                window?.DecorView.SetOnApplyWindowInsetsListener(activity as View.IOnApplyWindowInsetsListener);
                return;
            }

            window?.SetStatusBarColor(hexColor.GetColorFromHex().ToNative());
        }

        /// <summary>
        /// Same as the overload above, for AndroidX ComponentActivity callers.
        /// </summary>
        public static void SetStatusBarColor(this ComponentActivity activity, Color color)
        {
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                activity.Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                activity.Window.SetStatusBarColor(color);
            }
        }

        /// <summary>
        /// Android ends the app's process when a permission is taken away in the system settings,
        /// and brings the screen back in a new process. When the app's services are not loaded in
        /// it, the app starts again from the splash screen instead.
        /// </summary>
        public static void CheckHardResetFromPermissionsChange(Activity activity)
        {
            if (activity == null || CyleRa.Compete.Bootstrapping.Locator.Instance?.IsReady == true)
            {
                return;
            }

            var intent = new Intent(activity, typeof(SplashActivity));
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            activity.StartActivity(intent);
            activity.Finish();
        }

        /// <summary>
        /// A location permission granted in the app's settings page (rather than in the permission
        /// dialog) answers a pending permission request as the dialog would.
        /// </summary>
        public static void CheckRequestLocationResult(Context context)
        {
            if (context == null)
            {
                return;
            }

            var result = AndroidX.Core.Content.ContextCompat.CheckSelfPermission(context, Android.Manifest.Permission.AccessFineLocation);
            if (result == Android.Content.PM.Permission.Granted)
            {
                context.SendBroadcast(new Intent(GetPermissionsActivity.ACTION_GRANTED));
            }
        }
    }
}

/*
 * Opens the system app-details settings screen for this app, where the user can change its
 * permissions.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Provider;

namespace CyleRa.Droid
{
    public static class AppPermissionsUtil
    {
        public static void OpenAppPermissions(Context context)
        {
            var uri = Uri.FromParts("package", context.PackageName, null);
            // NewTask is needed because the context may not be an Activity.
            var intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, uri)
                .AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}

/*
 * Opens the system app-details settings screen for this app's own package, where the user can
 * review and change its permissions.
 */
using Android.Content;
using Android.Net;

namespace Cylera.Smart.Play.Droid.Base
{
    public static class AppPermissionsUtil
    {
        public static void OpenAppPermissions(Context context)
        {
            
            Uri uri = Uri.FromParts("package", context.PackageName, null);
            // NewTask lets a context that is not an activity start this screen.
            Intent intent =
                new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, uri).AddFlags(
                    ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}

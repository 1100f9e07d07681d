using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;

namespace CyleRa.Compete.Droid.Services.DeviceServices
{
    /// <summary>
    /// A transparent activity that exists only to host the system permission dialog. It broadcasts
    /// the outcome and then finishes.
    /// </summary>
    [Activity(Theme = "@style/Theme.Transparent")]
    public class GetPermissionsActivity : AppCompatActivity
    {
        /// <summary>
        /// Used only to match this activity's own request in OnRequestPermissionsResult.
        /// </summary>
        private const int PermissionsRequestCode = 121;

        public const string EXTRAS_PERMISSIONS = "GetPermissionsActivity.Extras.Permissions";
        public const string ACTION_GRANTED     = "GetPermissionsActivity.Action.Granted";
        public const string ACTION_DENIED      = "GetPermissionsActivity.Action.Denied";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Need a transparent, always visible empty window because we can't do much synchronously ATM.
            // We need to ask for permissions on the Activity and not through a call to the OS services, hence modifying
            // the UI.
            var permissions = this.Intent.GetStringArrayExtra(EXTRAS_PERMISSIONS);
            ActivityCompat.RequestPermissions(this, permissions, PermissionsRequestCode);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == PermissionsRequestCode)
            {
                // Every permission's result is checked. An empty result array, which
                // occurs when the request is interrupted, counts as denied.
                var allGranted = grantResults?.Length > 0 && grantResults.All(r => r == Permission.Granted);
                if (allGranted)
                {
                    this.SendBroadcast(new Intent(ACTION_GRANTED));
                }
                else
                {
                    this.SendBroadcast(new Intent(ACTION_DENIED));
                }

                // The activity finishes after either outcome, so the transparent window never
                // outlives the dialog.
                Finish();
                return;
            }
            
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}

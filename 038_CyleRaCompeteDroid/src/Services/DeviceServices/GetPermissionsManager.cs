/*
 * Requests Android runtime permissions by launching GetPermissionsActivity and waiting for it to
 * broadcast the outcome. RequestPermissions registers this receiver for the granted and denied
 * actions, then starts the activity with the permission names as an extra. OnReceive unregisters
 * on the first matching broadcast and reports true or false through PermissionsGranted.
 */
using System;
using Android.Content;

namespace CyleRa.Compete.Droid.Services.DeviceServices
{
    public class GetPermissionsManager : BroadcastReceiver
    {
        #region Public Properties

        public Action<bool> PermissionsGranted { get; set; }
        
        #endregion
        
        public void RequestPermissions(Context context, string[] requiredPermissions)
        {
            // A null or empty list throws before anything is registered or started.
            if (requiredPermissions == null || requiredPermissions.Length == 0)
            {
                throw new ArgumentException("requiredPermissions");
            }

            var filter = new IntentFilter();
            filter.AddAction(GetPermissionsActivity.ACTION_GRANTED);
            filter.AddAction(GetPermissionsActivity.ACTION_DENIED);
            // Registered before the activity starts, so the result broadcast cannot arrive before
            // the receiver is listening.
            context.RegisterReceiver(this, filter);
            
            var getPermissionsIntent = new Intent(context, typeof(GetPermissionsActivity));
            getPermissionsIntent.PutExtra(GetPermissionsActivity.EXTRAS_PERMISSIONS, requiredPermissions);
            context.StartActivity(getPermissionsIntent);
        }

        public override void OnReceive(Context context, Intent intent)
        {
            var actionType = intent.Action;
            // Other actions are ignored and leave the receiver registered.
            switch (actionType)
            {
                case GetPermissionsActivity.ACTION_GRANTED:
                    context.UnregisterReceiver(this);
                    this.OnPermissionsGranted();
                    break;
                case GetPermissionsActivity.ACTION_DENIED:
                    context.UnregisterReceiver(this);
                    this.OnPermissionsDenied();
                    break;
            }
        }

        protected void OnPermissionsGranted()
        {
            this.PermissionsGranted?.Invoke(true);
        }

        protected void OnPermissionsDenied()
        {
            this.PermissionsGranted?.Invoke(false);    
        }
        
    }
}

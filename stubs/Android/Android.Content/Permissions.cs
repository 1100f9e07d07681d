// Stand-in for Android's runtime permissions (Android.Manifest.Permission, Android.Content.PM.
// Permission, ContextCompat.CheckSelfPermission, ActivityCompat.RequestPermissions). The host
// stands for the user: a permission is granted once the app asks for it (or a run grants it with
// ActivityThread.GrantPermission) and stays granted (kept in the data folder); the answer reaches
// the activity's OnRequestPermissionsResult on the main looper. Only the members that the
// project's files call.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android
{
    public static partial class Manifest
    {
        public static partial class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}

namespace Android.App
{
    public static partial class ActivityThread
    {
        static readonly HashSet<string> granted = new HashSet<string> ();

        /// <summary>Grants a permission as the user would; the grant is kept in the data folder, as a device keeps it.</summary>
        public static void GrantPermission (string permission)
        {
            lock (granted)
                if (granted.Add (permission) && DataDirectory != null) {
                    System.IO.Directory.CreateDirectory (DataDirectory);
                    System.IO.File.AppendAllLines (System.IO.Path.Combine (DataDirectory, "permissions"), new [] { permission });
                }
        }

        /// <summary>The grants kept in the data folder (the host reads them when it starts the app).</summary>
        static void LoadPermissions ()
        {
            var path = DataDirectory == null ? null : System.IO.Path.Combine (DataDirectory, "permissions");
            if (path != null && System.IO.File.Exists (path))
                lock (granted)
                    granted.UnionWith (System.IO.File.ReadAllLines (path));
        }

        internal static bool IsGranted (string permission)
        {
            lock (granted)
                return granted.Contains (permission);
        }
    }

    public partial class Activity
    {
        public virtual void OnRequestPermissionsResult (int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}

namespace AndroidX.Core.Content
{
    public partial class ContextCompat
    {
        public static Android.Content.PM.Permission CheckSelfPermission (Context context, string permission)
        {
            return ActivityThread.IsGranted (permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
        }
    }
}

namespace AndroidX.Core.App
{
    [Register ("androidx/core/app/ActivityCompat", DoNotGenerateAcw = true)]
    public partial class ActivityCompat : AndroidX.Core.Content.ContextCompat
    {
        /// <summary>The user grants what is asked; the answer comes back to the activity on the main looper.</summary>
        public static void RequestPermissions (Android.App.Activity activity, string[] permissions, int requestCode)
        {
            foreach (var permission in permissions)
                ActivityThread.GrantPermission (permission);
            var results = permissions.Select (p => Android.Content.PM.Permission.Granted).ToArray ();
            new Android.OS.Handler (Android.OS.Looper.MainLooper).Post (() => activity.OnRequestPermissionsResult (requestCode, permissions, results));
        }

        public static bool ShouldShowRequestPermissionRationale (Android.App.Activity activity, string permission)
        {
            return false;
        }
    }
}

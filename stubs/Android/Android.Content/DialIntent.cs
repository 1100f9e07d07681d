// Stands in for the Android members the course detail screen uses to hand a place or a phone
// number to another app: the dial action, the activity's package manager and Intent.resolveActivity.
// The host holds no other apps, so only an intent naming one of the app's activities resolves.
using Android.Runtime;

namespace Android.Content
{
    public partial class Intent
    {
        public const string ActionDial = "android.intent.action.DIAL";

        public virtual ComponentName ResolveActivity (Android.Content.PM.PackageManager pm)
        {
            return pm?.ResolveActivity (this);
        }
    }

    [Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed partial class ComponentName : Java.Lang.Object
    {
        public ComponentName (string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; private set; }

        public string ClassName { get; private set; }
    }

    public abstract partial class Context
    {
        public virtual Android.Content.PM.PackageManager PackageManager => new Android.Content.PM.PackageManager ();
    }
}

namespace Android.Content.PM
{
    /// <summary>The host's apps: none but the one running, whose activities are named by type.</summary>
    [Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public partial class PackageManager : Java.Lang.Object
    {
        internal ComponentName ResolveActivity (Intent intent)
        {
            return intent.Component == null ? null : new ComponentName (intent.Component.Namespace, intent.Component.FullName);
        }
    }
}

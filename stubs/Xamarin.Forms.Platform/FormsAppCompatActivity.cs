// Stands in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init from
// an activity, and FormsAppCompatActivity, the activity that hosts a Xamarin.Forms application.
// The platform draws nothing here; the hosted application and its page are kept for the run.
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized => Platform.FormsPlatform.IsInitialized;

        public static void Init (Context activity, Bundle bundle)
        {
            Platform.FormsPlatform.Init ();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    [Register ("crc64720bb2db43a66fe9/FormsAppCompatActivity", DoNotGenerateAcw = true)]
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        /// <summary>The hosted application; its MainPage is the screen.</summary>
        public Application Application { get; private set; }

        protected void LoadApplication (Application application)
        {
            Application = application;
            Application.Current = application;
        }
    }
}

// Stands in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init from
// an activity (it registers the renderers that the app's assemblies export), ExportRenderer, and
// FormsAppCompatActivity, the activity that hosts a Xamarin.Forms application.
// The platform draws nothing here; the hosted application and its page are kept for the run.
using System;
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
            Internals.Registrar.RegisterAll (new [] { typeof (ExportRendererAttribute) });
        }
    }

    /// <summary>Names the renderer that draws a Forms element type on Android.</summary>
    [AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute (Type handler, Type target) : base (handler, target)
        {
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

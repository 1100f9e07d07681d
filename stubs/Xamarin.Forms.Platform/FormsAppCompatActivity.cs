// Stands in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init from
// an activity (it registers the renderers that the app's assemblies export), ExportRenderer, and
// FormsAppCompatActivity, the activity that hosts a Xamarin.Forms application.
// The platform draws nothing here; the hosted application and its page are kept for the run, the
// application starts with the activity, and the activity's screen lists the page's labels (as text
// views) and buttons (a tap clicks the Forms button), again whenever an element is added to it.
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
            var screen = new global::Android.Widget.LinearLayout (this) { Orientation = global::Android.Widget.Orientation.Vertical };
            SetContentView (screen);
            var pending = false;
            void show ()
            {
                pending = false;
                screen.RemoveAllViews ();
                AddViews (screen, application.MainPage);
            }
            application.DescendantAdded += (sender, e) => {
                if (!pending)
                    new Handler (Looper.MainLooper).Post (show);
                pending = true;
            };
            show ();
        }

        /// <summary>The hosted application starts with the activity, as the platform's activity starts it.</summary>
        protected override void OnStart ()
        {
            base.OnStart ();
            Application?.SendStart ();
        }

        void AddViews (global::Android.Widget.LinearLayout screen, Element element)
        {
            if (element is Label label && !string.IsNullOrEmpty (label.Text))
                screen.AddView (new global::Android.Widget.TextView (this) { Text = label.Text });
            if (element is Button button) {
                var view = new global::Android.Widget.Button (this) { Text = button.Text };
                view.Click += (sender, e) => ((IButtonController) button).SendClicked ();
                screen.AddView (view);
            }
            foreach (var child in ((IElementController) element)?.LogicalChildren ?? new System.Collections.ObjectModel.ReadOnlyCollection<Element> (new Element [0]))
                AddViews (screen, child);
        }
    }
}

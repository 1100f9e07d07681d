// Stands in for Mono.Android and AndroidX members that the course app's screens (043) call:
// a URI made from its parts, the settings screen's action names, AppCompat's drawable lookup,
// the gesture detector's listener base, and a pager's touch and scroll hooks. Nothing is drawn or
// scrolled: the hooks do what the base does (a pager takes a touch only when it handles paging).
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Net
{
    public abstract partial class Uri
    {
        /// <summary>An opaque URI: scheme, scheme-specific part and an optional fragment.</summary>
        public static Uri FromParts (string scheme, string ssp, string fragment)
        {
            return Parse (scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));
        }
    }
}

namespace Android.Provider
{
    [Register ("android/provider/Settings", DoNotGenerateAcw = true)]
    public partial class Settings : Java.Lang.Object
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace AndroidX.AppCompat.Content.Res
{
    [Register ("androidx/appcompat/content/res/AppCompatResources", DoNotGenerateAcw = true)]
    public sealed partial class AppCompatResources : Java.Lang.Object
    {
        public static Android.Graphics.Drawables.Drawable GetDrawable (Context context, int resId)
        {
            return context.Resources.GetDrawable (resId);
        }
    }
}

namespace Android.Views
{
    [Register ("android/view/GestureDetector", DoNotGenerateAcw = true)]
    public partial class GestureDetector : Java.Lang.Object
    {
        /// <summary>A listener that handles none of the gestures until a subclass overrides one.</summary>
        [Register ("android/view/GestureDetector$SimpleOnGestureListener", DoNotGenerateAcw = true)]
        public partial class SimpleOnGestureListener : Java.Lang.Object
        {
            public virtual bool OnDoubleTap (MotionEvent e) => false;
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        public virtual bool OnInterceptTouchEvent (MotionEvent ev) => false;

        protected virtual void OnPageScrolled (int position, float offset, int offsetPixels) { }
    }
}

namespace Android.Webkit
{
    public partial class WebView
    {
        public static void SetWebContentsDebuggingEnabled (bool enabled) { }

        public virtual void ClearHistory () { }

        public virtual void ClearFormData () { }

        /// <summary>Asks for the current page again.</summary>
        public virtual void Reload ()
        {
            if (Url != null)
                LoadUrl (Url);
        }
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        /// <summary>The app keeps no databases here: there is none to delete.</summary>
        public virtual bool DeleteDatabase (string name) => false;
    }
}

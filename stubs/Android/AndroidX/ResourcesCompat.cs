// Stands in for AndroidX Core's resource helpers (Xamarin.AndroidX.Core): a drawable read from the
// app's resources, as the context's resources give it. Only the members the course app's files call.
using Android.Content.Res;
using Android.Runtime;

namespace AndroidX.Core.Content.Resources
{
    [Register ("androidx/core/content/res/ResourcesCompat", DoNotGenerateAcw = true)]
    public sealed partial class ResourcesCompat : Java.Lang.Object
    {
        public static Android.Graphics.Drawables.Drawable GetDrawable (Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme)
        {
            return res.GetDrawable (id);
        }
    }
}

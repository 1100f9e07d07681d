// Stands in for Mono.Android's Fragment.IsStateSaved and FragmentManager.IsStateSaved,
// Drawable.SetTint, Color.Yellow and Color.LightGoldenrodYellow, RecyclerView.LayoutManager.ScrollToPosition,
// Intent.ExtraSubject, WebSettings.SetAppCacheEnabled and MediaPlaybackRequiresUserGesture, and
// IWebResourceRequest.HasGesture and IsForMainFrame: the host never saves a fragment's state; the
// drawable keeps its tint; a linear layout manager notes the position it scrolled to; the web
// settings keep their values.
namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        public virtual bool IsStateSaved => FragmentManager?.IsStateSaved ?? false;
    }

    public partial class FragmentManager
    {
        public virtual bool IsStateSaved => false;
    }
}

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        public int? TintColor { get; private set; }

        public virtual void SetTint (int tintColor) => TintColor = tintColor;
    }
}

namespace Android.Graphics
{
    public partial struct Color
    {
        public static Color Yellow { get { return new Color (unchecked ((int) 0xFFFFFF00)); } }
        public static Color LightGoldenrodYellow { get { return new Color (unchecked ((int) 0xFFFAFAD2)); } }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract partial class LayoutManager
        {
            public virtual void ScrollToPosition (int position)
            {
                (this as LinearLayoutManager)?.ScrollToPositionWithOffset (position, 0);
            }
        }
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
    }
}

namespace Android.Webkit
{
    public partial class WebSettings
    {
        public bool AppCacheEnabled { get; private set; }

        public virtual void SetAppCacheEnabled (bool flag) => AppCacheEnabled = flag;

        public virtual bool MediaPlaybackRequiresUserGesture { get; set; } = true;
    }

    public partial interface IWebResourceRequest
    {
        bool HasGesture { get; }

        bool IsForMainFrame { get; }
    }
}

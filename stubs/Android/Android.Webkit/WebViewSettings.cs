// Stand-in for the Mono.Android members the quick-link web page screen sets up: the web view's
// scroll bars, settings and cache, the progress bar's spinner drawable, and the blend-mode colour
// filter. Views and settings keep what they are given; nothing is drawn or fetched. Only the
// members that the project's files call.
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Webkit
{
    public enum MixedContentHandling
    {
        AlwaysAllow = 0,
        NeverAllow = 1,
        CompatibilityMode = 2,
    }

    public partial class WebSettings
    {
        public virtual bool BuiltInZoomControls { get; set; }
        public virtual bool DomStorageEnabled { get; set; }
        public virtual MixedContentHandling MixedContentMode { get; set; } = MixedContentHandling.NeverAllow;
        public virtual bool LoadsImagesAutomatically { get; set; } = true;
        public virtual bool AllowContentAccess { get; set; } = true;
        public virtual bool AllowFileAccess { get; set; }
    }

    public partial class WebView
    {
        /// <summary>How many times the page cache was cleared.</summary>
        public int CacheClearCount { get; private set; }

        public virtual void ClearCache (bool includeDiskFiles)
        {
            CacheClearCount++;
        }
    }
}

namespace Android.Views
{
    public partial class View
    {
        public virtual bool VerticalScrollBarEnabled { get; set; } = true;
        public virtual bool HorizontalScrollBarEnabled { get; set; } = true;
    }
}

namespace Android.Widget
{
    public partial class ProgressBar
    {
        public virtual bool Indeterminate { get; set; }

        /// <summary>The spinner's drawable (the bar always has one).</summary>
        public virtual Drawable IndeterminateDrawable { get; set; } = new ColorDrawable (Android.Graphics.Color.Transparent);
    }
}

namespace Android.Graphics
{
    public enum BlendMode
    {
        Clear = 0,
        Src = 1,
        Dst = 2,
        SrcOver = 3,
        SrcIn = 5,
        SrcAtop = 9,
        Multiply = 24,
    }

    [Register ("android/graphics/BlendModeColorFilter", DoNotGenerateAcw = true)]
    public partial class BlendModeColorFilter : ColorFilter
    {
        public BlendModeColorFilter (Color color, BlendMode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }
        public BlendMode Mode { get; }
    }
}

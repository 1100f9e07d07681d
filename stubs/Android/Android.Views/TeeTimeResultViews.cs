// Stands in for more of Mono.Android and AndroidX that the tee-time result screens call: view
// backgrounds, padding, scale and animations, windows of activities and dialogs, compound drawables
// and typefaces of text views, colour and size spans, the clipboard, RecyclerView's animator,
// adapter swap and scrolling lookups, web view loading and its chrome client, and
// AndroidX.Core's ColorUtils. Views keep their state; nothing is drawn, measured or animated.
// Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        public virtual void SetBackgroundDrawable (Drawable background)
        {
            Background = background;
        }

        public virtual float ScaleX { get; set; } = 1f;

        public virtual float ScaleY { get; set; } = 1f;

        /// <summary>The animation last started on the view (it ends at once).</summary>
        public Android.Views.Animations.Animation Animation { get; private set; }

        public virtual void StartAnimation (Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            animation?.RunToEnd ();
        }
    }

    public abstract partial class ViewGroup
    {
        public bool ClipChildren { get; private set; } = true;

        public virtual void SetClipChildren (bool clipChildren)
        {
            ClipChildren = clipChildren;
        }
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    /// <summary>A window also keeps its status bar colour, size, features and decor view.</summary>
    public partial class Window
    {
        internal Context context;
        View decorView;

        public Color StatusBarColor { get; private set; }
        public int LayoutWidth { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public int LayoutHeight { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public ISet<int> Features { get; } = new HashSet<int> ();

        public View DecorView => decorView ??= new Android.Widget.FrameLayout (context);

        public virtual void SetStatusBarColor (Color color) => StatusBarColor = color;

        public virtual void SetLayout (int width, int height)
        {
            LayoutWidth = width;
            LayoutHeight = height;
        }
    }
}

namespace Android.Views.Animations
{
    [Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
    public partial class Animation : Java.Lang.Object
    {
        public Animation ()
        {
        }

        public int ResourceId { get; internal set; }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        /// <summary>Nothing is animated: the animation starts and ends at once.</summary>
        internal void RunToEnd ()
        {
            AnimationStart?.Invoke (this, new AnimationStartEventArgs (this));
            AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
        }

        public partial class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs (Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }

        public partial class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs (Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
    }

    public partial class AnimationUtils : Java.Lang.Object
    {
        public static Animation LoadAnimation (Context context, int id) => new Animation { ResourceId = id };
    }
}

namespace Android.App
{
    public partial class Activity
    {
        Android.Views.Window window;

        public virtual Android.Views.Window Window => window ??= new Android.Views.Window { context = this };

        /// <summary>The device's one clipboard.</summary>
        static ClipboardManager clipboard;

        /// <summary>The clipboard under ClipboardService; other names as the context serves them.</summary>
        public override Java.Lang.Object GetSystemService (string name)
        {
            if (name == ClipboardService)
                return clipboard ??= new ClipboardManager ();
            return base.GetSystemService (name);
        }
    }

    public partial class Dialog
    {
        public bool RequestWindowFeature (int featureId) => Window.Features.Add (featureId);
    }

    public partial class AlertDialog
    {
        public partial class Builder
        {
            public virtual Builder SetTitle (int titleId) => SetTitle (dialog.Context.Resources.GetString (titleId));
            public virtual Builder SetMessage (int messageId) => SetMessage (dialog.Context.Resources.GetString (messageId));
            public virtual Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (dialog.Context.Resources.GetString (textId), handler);
            public virtual Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (dialog.Context.Resources.GetString (textId), handler);
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class DialogFragment
    {
        public const int StyleNormal = 0;

        public int Style { get; private set; }

        public int Theme { get; private set; }

        public virtual void SetStyle (int style, int theme)
        {
            Style = style;
            Theme = theme;
        }
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string ClipboardService = "clipboard";
    }

    [Register ("android/content/ClipData", DoNotGenerateAcw = true)]
    public sealed partial class ClipData : Java.Lang.Object
    {
        ClipData (string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }
        public string Text { get; }

        public static ClipData NewPlainText (string label, string text) => new ClipData (label, text);
    }

    [Register ("android/content/ClipboardManager", DoNotGenerateAcw = true)]
    public partial class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        public ColorFilter ColorFilter { get; private set; }

        public virtual void SetColorFilter (ColorFilter colorFilter) => ColorFilter = colorFilter;
    }
}

namespace Android.Graphics
{
    [Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
    public partial class ColorFilter : Java.Lang.Object
    {
    }

    [Register ("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
    public partial class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter (Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }
        public PorterDuff.Mode Mode { get; }
    }

    [Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
    public partial class Typeface : Java.Lang.Object
    {
    }

    public partial class Paint
    {
        /// <summary>The font's extent above (negative) and below the baseline for the text size.</summary>
        public FontMetrics GetFontMetrics () => new FontMetrics { Ascent = Ascent (), Descent = TextSize * 0.2f };

        [Register ("android/graphics/Paint$FontMetrics", DoNotGenerateAcw = true)]
        public partial class FontMetrics : Java.Lang.Object
        {
            public float Ascent;
            public float Descent;
        }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public Typeface Typeface { get; private set; }

        public Android.Graphics.TypefaceStyle TypefaceStyle { get; private set; }

        public virtual void SetTypeface (Typeface tf, Android.Graphics.TypefaceStyle style)
        {
            Typeface = tf;
            TypefaceStyle = style;
        }

        public Color HighlightColor { get; private set; }

        public virtual void SetHighlightColor (Color color) => HighlightColor = color;

        public virtual void SetCompoundDrawables (Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            SetCompoundDrawablesWithIntrinsicBounds (left, top, right, bottom);
        }

        Drawable DrawableOf (int id) => id == 0 ? null : Resources.GetDrawable (id);

        public virtual void SetCompoundDrawablesRelativeWithIntrinsicBounds (int start, int top, int end, int bottom)
        {
            SetCompoundDrawablesRelative (DrawableOf (start), DrawableOf (top), DrawableOf (end), DrawableOf (bottom));
        }

        public virtual void SetCompoundDrawablesRelativeWithIntrinsicBounds (Drawable start, Drawable top, Drawable end, Drawable bottom)
        {
            SetCompoundDrawablesRelative (start, top, end, bottom);
        }
    }

    public partial class Toast
    {
        public bool IsCancelled { get; private set; }

        public virtual void Cancel ()
        {
            IsCancelled = true;
            if (LastShown == Text)
                LastShown = null;
        }
    }
}

namespace Android.Text
{
    [Register ("android/text/Spannable", "", "Android.Text.ISpannableInvoker")]
    public partial interface ISpannable : ISpanned
    {
        void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    public partial class SpannableString : ISpannable
    {
    }
}

namespace Android.Text.Style
{
    [Register ("android/text/style/RelativeSizeSpan", DoNotGenerateAcw = true)]
    public partial class RelativeSizeSpan : MetricAffectingSpan
    {
        public RelativeSizeSpan (float proportion)
        {
            SizeChange = proportion;
        }

        public float SizeChange { get; }

        public override void UpdateDrawState (TextPaint ds) => ds.TextSize *= SizeChange;

        public override void UpdateMeasureState (TextPaint ds) => ds.TextSize *= SizeChange;
    }
}

namespace Android.Webkit
{
    [Register ("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
    public partial class WebChromeClient : Java.Lang.Object
    {
        public WebChromeClient ()
        {
        }
    }

    public partial class WebView
    {
        public WebViewClient WebViewClient { get; private set; }

        public WebChromeClient WebChromeClient { get; private set; }

        /// <summary>The body of the last POST request.</summary>
        public byte[] PostData { get; private set; }

        public IDictionary<string, Java.Lang.Object> JavascriptInterfaces { get; } = new Dictionary<string, Java.Lang.Object> ();

        public virtual void SetWebViewClient (WebViewClient client) => WebViewClient = client;

        public virtual void SetWebChromeClient (WebChromeClient client) => WebChromeClient = client;

        public virtual void AddJavascriptInterface (Java.Lang.Object obj, string interfaceName) => JavascriptInterfaces [interfaceName] = obj;

        /// <summary>Asks for the page: the client hears that it started and finished.</summary>
        public virtual void LoadUrl (string url)
        {
            Url = url;
            PostData = null;
            Data = null;
            WebViewClient?.OnPageStarted (this, url, null);
            WebViewClient?.OnPageFinished (this, url);
        }

        public virtual void PostUrl (string url, byte[] postData)
        {
            LoadUrl (url);
            PostData = postData;
        }

        public virtual void StopLoading ()
        {
        }
    }

    public partial class WebSettings
    {
        public virtual bool JavaScriptEnabled { get; set; }
    }
}

namespace Android.Animation
{
    /// <summary>Blends two ARGB colours (boxed ints) channel by channel.</summary>
    [Register ("android/animation/ArgbEvaluator", DoNotGenerateAcw = true)]
    public partial class ArgbEvaluator : Java.Lang.Object
    {
        public virtual Java.Lang.Object Evaluate (float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
        {
            int start = (int) startValue, end = (int) endValue;
            int Channel (int shift)
            {
                int a = (start >> shift) & 0xff, b = (end >> shift) & 0xff;
                return (int) Math.Round (a + fraction * (b - a)) & 0xff;
            }
            return (Channel (24) << 24) | (Channel (16) << 16) | (Channel (8) << 8) | Channel (0);
        }
    }

    public sealed partial class AnimatorSet
    {
        public long StartDelay { get; set; }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public virtual bool NestedScrollingEnabled { get; set; } = true;

        /// <summary>A fling the list makes: the fling listener is told first, as on a device.</summary>
        public virtual bool Fling (int velocityX, int velocityY)
        {
            if (flinging)
                return true;
            flinging = true;
            try {
                onFlingListener?.OnFling (velocityX, velocityY);
            } finally {
                flinging = false;
            }
            return velocityX != 0 || velocityY != 0;
        }

        bool flinging;
    }

    public partial class LinearLayoutManager
    {
        /// <summary>Nothing is scrolled: every item counts as shown, so the last is the adapter's last.</summary>
        public virtual int FindLastVisibleItemPosition ()
        {
            var adapter = RecyclerView?.GetAdapter ();
            return adapter != null && adapter.ItemCount > 0 ? adapter.ItemCount - 1 : RecyclerView.NoPosition;
        }

        /// <summary>The item view bound at the position, null when none is.</summary>
        public virtual Android.Views.View FindViewByPosition (int position)
        {
            var list = RecyclerView;
            if (list == null)
                return null;
            for (int i = 0; i < list.ChildCount; i++) {
                var holder = list.GetChildViewHolder (list.GetChildAt (i));
                if (holder != null && holder.AdapterPosition == position)
                    return holder.ItemView;
            }
            return null;
        }

        public int ScrolledToPosition { get; private set; } = RecyclerView.NoPosition;

        public virtual void ScrollToPositionWithOffset (int position, int offset) => ScrolledToPosition = position;
    }
}

namespace AndroidX.Core.Graphics
{
    /// <summary>Colour sums on ARGB ints.</summary>
    public static partial class ColorUtils
    {
        /// <summary>The relative luminance of the colour (0 for black, 1 for white), as sRGB defines it.</summary>
        public static double CalculateLuminance (int color)
        {
            double Linear (int shift)
            {
                double c = ((color >> shift) & 0xff) / 255d;
                return c <= 0.04045 ? c / 12.92 : Math.Pow ((c + 0.055) / 1.055, 2.4);
            }
            return 0.2126 * Linear (16) + 0.7152 * Linear (8) + 0.0722 * Linear (0);
        }
    }
}

namespace Android
{
    public sealed partial class Resource
    {
        public static partial class Color
        {
            public const int Transparent = 0x01060000;
        }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        /// <summary>
        /// The id of a named resource ("name", "type/name" or "package:type/name") from the app's
        /// resource table; 0 when it has none, and for the framework's, which the stand-in does not hold.
        /// </summary>
        public virtual int GetIdentifier (string name, string defType, string defPackage)
        {
            var colon = name.IndexOf (':');
            if (colon >= 0) {
                defPackage = name.Substring (0, colon);
                name = name.Substring (colon + 1);
            }
            var slash = name.IndexOf ('/');
            if (slash >= 0) {
                defType = name.Substring (0, slash);
                name = name.Substring (slash + 1);
            }
            return defPackage == "android" ? 0 : ResourceTable.Identifier (defType, name);
        }
    }
}

// Stand-in for more of Mono.Android and AndroidX that Compete's app-wide screens (038) use: a view's
// measure pass (the measured size is what OnMeasure sets; the default takes the spec's size), layout
// (keeps the edges it is given) and draw (nothing is painted), its minimum height, the font scale of
// the configuration, web settings kept as set, a web response made from a stream, the app's assets
// (read from an Assets folder beside the program; a missing one throws as on a device), the cache
// folder of any context, and AndroidX's file provider (a file: Uri for the file). Only called members.
using System;
using System.IO;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int MinimumHeight { get; private set; }

        public virtual void SetMinimumHeight (int minHeight) => MinimumHeight = minHeight;

        protected void SetMeasuredDimension (int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
        {
            // a measure spec keeps its size in the low 30 bits
            SetMeasuredDimension (widthMeasureSpec & 0x3fffffff, heightMeasureSpec & 0x3fffffff);
        }

        public void Layout (int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            Width = r - l;
            Height = b - t;
        }

        public virtual void Draw (Canvas canvas) => OnDraw (canvas);
    }
}

namespace Android.Content.Res
{
    [Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
    public partial class Configuration : Java.Lang.Object
    {
        public float FontScale { get; set; } = 1f;
    }

    public partial class Resources
    {
        Configuration configuration;

        public virtual Configuration Configuration => configuration ??= new Configuration ();

        public virtual int GetDimensionPixelOffset (int id) => (int) GetDimension (id);
    }

    [Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
    public partial class AssetManager : Java.Lang.Object
    {
        public static string Folder { get; set; } = System.IO.Path.Combine (AppContext.BaseDirectory, "Assets");

        public Stream Open (string fileName)
        {
            var path = System.IO.Path.Combine (Folder, fileName);
            if (!System.IO.File.Exists (path))
                throw new Java.IO.FileNotFoundException (fileName);
            return System.IO.File.OpenRead (path);
        }
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        static Android.Content.Res.AssetManager assets;

        public virtual Android.Content.Res.AssetManager Assets => assets ??= new Android.Content.Res.AssetManager ();

        public virtual Java.IO.File CacheDir {
            get {
                var dir = new Java.IO.File (System.IO.Path.Combine (System.IO.Path.GetTempPath (), PackageName ?? "app", "cache"));
                dir.Mkdirs ();
                return dir;
            }
        }
    }
}

namespace Android.Webkit
{
    public partial class WebSettings
    {
        public virtual bool AllowUniversalAccessFromFileURLs { get; set; }
        public virtual bool AllowFileAccessFromFileURLs { get; set; }
    }

    public partial class WebResourceResponse
    {
        public WebResourceResponse (string mimeType, string encoding, Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            StatusCode = 200;
            Data = data;
        }

        public virtual Stream Data { get; private set; }
    }
}

namespace AndroidX.Core.Content
{
    [Register ("androidx/core/content/FileProvider", DoNotGenerateAcw = true)]
    public partial class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile (Android.Content.Context context, string authority, Java.IO.File file)
        {
            return Android.Net.Uri.Parse ("file://" + file.AbsolutePath);
        }
    }
}

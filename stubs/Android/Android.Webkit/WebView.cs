// Stand-in for Mono.Android's Android.Webkit.WebView: it keeps its settings and the page it was
// given; nothing is rendered. Only the members that the project's files call.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public enum CacheModes
    {
        Default = -1,
        Normal = 0,
        CacheElseNetwork = 1,
        NoCache = 2,
        CacheOnly = 3,
    }

    [Register ("android/webkit/WebSettings", DoNotGenerateAcw = true)]
    public partial class WebSettings : Java.Lang.Object
    {
        public virtual CacheModes CacheMode { get; set; } = CacheModes.Default;
        public virtual bool LoadWithOverviewMode { get; set; }
        public virtual bool UseWideViewPort { get; set; }
    }

    [Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
    public partial class WebView : ViewGroup
    {
        public WebView (Context context) : base (context)
        {
        }

        public WebView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected WebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual WebSettings Settings { get; } = new WebSettings ();

        public string Url { get; private set; }

        /// <summary>The page last loaded with LoadData, as given.</summary>
        public string Data { get; private set; }

        public string MimeType { get; private set; }

        public string Encoding { get; private set; }

        public virtual void LoadData (string data, string mimeType, string encoding)
        {
            Data = data;
            MimeType = mimeType;
            Encoding = encoding;
            Url = "data:" + mimeType + (encoding == "base64" ? ";base64" : "") + "," + data;
        }
    }
}

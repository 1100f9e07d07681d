// Stand-in for Mono.Android's web view client and its load reports (WebViewClient,
// IWebResourceRequest, WebResourceError, WebResourceResponse), WebView.EvaluateJavascript and the
// JavascriptInterface and Export attributes. A web view keeps the scripts it was asked to run;
// nothing is loaded or run. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;

namespace Android.Webkit
{
    [Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public partial class WebViewClient : Java.Lang.Object
    {
        public WebViewClient ()
        {
        }

        protected WebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual void OnPageStarted (WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished (WebView view, string url)
        {
        }

        public virtual void OnReceivedError (WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }

        public virtual void OnReceivedHttpError (WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
        }
    }

    [Register ("android/webkit/WebResourceRequest", "", "Android.Webkit.IWebResourceRequestInvoker")]
    public partial interface IWebResourceRequest : IJavaObject, Java.Interop.IJavaPeerable
    {
        Android.Net.Uri Url { get; }
    }

    [Register ("android/webkit/WebResourceError", DoNotGenerateAcw = true)]
    public abstract partial class WebResourceError : Java.Lang.Object
    {
        public abstract string Description { get; }
    }

    [Register ("android/webkit/WebResourceResponse", DoNotGenerateAcw = true)]
    public partial class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse (string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, System.IO.Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
        }

        public virtual string MimeType { get; private set; }
        public virtual string Encoding { get; private set; }
        public virtual int StatusCode { get; private set; }
        public virtual string ReasonPhrase { get; private set; }
    }

    [Register ("android/webkit/ValueCallback", "", "Android.Webkit.IValueCallbackInvoker")]
    public partial interface IValueCallback : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnReceiveValue (Java.Lang.Object value);
    }

    public partial class WebView
    {
        readonly List<string> evaluatedScripts = new List<string> ();

        /// <summary>The scripts the page was asked to run, in order.</summary>
        public IList<string> EvaluatedScripts { get { return evaluatedScripts.AsReadOnly (); } }

        public virtual void EvaluateJavascript (string script, IValueCallback resultCallback)
        {
            evaluatedScripts.Add (script);
            resultCallback?.OnReceiveValue (null);
        }
    }

    /// <summary>Marks a method that page scripts may call.</summary>
    [AttributeUsage (AttributeTargets.Method, AllowMultiple = false)]
    public sealed partial class JavascriptInterfaceAttribute : Attribute
    {
    }
}

namespace Java.Interop
{
    /// <summary>Marks a method that Java code calls under the method's name.</summary>
    [AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public partial class ExportAttribute : Attribute
    {
        public ExportAttribute ()
        {
        }

        public ExportAttribute (string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

// Stands in for Mono.Android's WebViewClient hooks that the tee-time screens override
// (ShouldOverrideUrlLoading, ShouldInterceptRequest): a web view's client is kept and called back
// by the host; no page is rendered. Only the members that the project's files call.
namespace Android.Webkit
{
    public partial class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading (WebView view, IWebResourceRequest request) => false;

        public virtual WebResourceResponse ShouldInterceptRequest (WebView view, IWebResourceRequest request) => null;
    }
}

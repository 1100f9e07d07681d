namespace CyleRa.Compete.Base.ViewManagers
{
    /// <summary>
    /// A view that shows a web page through a WebViewManager.
    /// </summary>
    public interface IWebViewViewManager : IBaseViewManager
    {
    }
}

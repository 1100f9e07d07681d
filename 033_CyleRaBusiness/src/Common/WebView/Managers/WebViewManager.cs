/*
 * Acts as the web view's delegate and turns its navigation callbacks into awaitable tasks and
 * events. LoadUrlRequestAsync and ReloadContent each start their work on the UI thread and return
 * a task from their own completion source, which the next DidFinishNavigation or DidFailNavigation
 * completes or faults. Inititalize must be called first; both loading methods throw until it has
 * been.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Common.WebView.Managers
{
    public class WebViewManager : IWebViewDelegate, IDisposable
    {
        /// <summary>
        /// One pending source per kind; starting a new load or reload cancels the task of the
        /// previous one of that kind.
        /// </summary>
        protected TaskCompletionSource<object> loadUrlRequestTaskSource;
        protected TaskCompletionSource<object> reloadContentTaskSource;

        public bool isInitialized;
        public IWebView WebView { get; }

        /// <summary>
        /// True while either the latest load or the latest reload has not completed.
        /// </summary>
        public bool IsLoadingUrlRequest => loadUrlRequestTaskSource?.Task.IsCompleted == false || reloadContentTaskSource?.Task.IsCompleted == false;

        public event EventHandler NavigationStarted;
        public event EventHandler<NavigationEventArgs> NavigationFinished;

        public WebViewManager(IWebView webView)
        {
            this.WebView = webView ?? throw new ArgumentNullException(nameof(webView));
            // Registers this manager as the view's delegate, so the Did and Should callbacks
            // arrive here.
            this.WebView.Delegate = this;
            isInitialized = false;
        }

        public virtual void Inititalize() 
        {
            WebView.Initialize();
            this.isInitialized = true;
        }

        public virtual bool ValidateInitialization() 
        {
            if (!isInitialized)
            {
                throw new InvalidOperationException($"The {nameof(WebViewManager)} need to be initialized before any invocation. Use webViewManager.{nameof(Inititalize)}().");
            }

            return true;
        }

        public virtual Task LoadUrlRequestAsync(string url, bool clearCache)
        {
            ValidateInitialization();
            // A caller still awaiting the previous load sees it canceled, so only the newest load
            // waits for the finish callback.
            loadUrlRequestTaskSource?.TrySetCanceled();
            loadUrlRequestTaskSource = new TaskCompletionSource<object>();
            RunOnUiThread(() => WebView.LoadUrlRequest(url, clearCache));
            return loadUrlRequestTaskSource.Task;
        }

        public Task ReloadContent()
        {
            ValidateInitialization();
            reloadContentTaskSource?.TrySetCanceled();
            reloadContentTaskSource = new TaskCompletionSource<object>();
            RunOnUiThread(WebView.ReloadContent);
            return reloadContentTaskSource.Task;
        }

        public virtual bool ShouldLoadUrlRequest(string url) => true;
        public virtual bool ShouldStartNavigation(string url) => true;

        public virtual void DidStartNavigation(object token)
        {
            NavigationStarted?.Invoke(this, EventArgs.Empty);
        }

        public virtual void DidFinishNavigation(object token)
        {
            // Completes both pending sources, whichever of them started the navigation;
            // TrySetResult does nothing on a source already completed.
            loadUrlRequestTaskSource?.TrySetResult(null);
            reloadContentTaskSource?.TrySetResult(null);
            NavigationFinished?.Invoke(this, new NavigationEventArgs());
        }

        public virtual void DidFailNavigation(object token, Exception error)
        {
            // Faults both pending sources with the same error, so awaiting callers get it as the
            // thrown exception.
            loadUrlRequestTaskSource?.TrySetException(error);
            reloadContentTaskSource?.TrySetException(error);
            NavigationFinished?.Invoke(this, new NavigationEventArgs(error));
        }

        /// <summary>
        /// The view decides how the action reaches its UI thread.
        /// </summary>
        protected void RunOnUiThread(Action action) => WebView.RunOnUiThread(action);

        public virtual void Dispose()
        {

        }
    }
}

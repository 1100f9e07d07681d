/*
 * Wraps an IWebView and turns its load and reload requests into awaitable tasks. The manager
 * registers itself as the view's delegate, creates a TaskCompletionSource per request, and
 * completes it from the navigation callbacks, raising NavigationStarted and NavigationFinished
 * along the way. Subclasses override the Should* hooks to allow or block navigation.
 */
using System;
using System.Threading.Tasks;

using CyleRa.Compete.WebView.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.WebView.Managers
{
    public class WebViewManager : IWebViewDelegate
    {
        /// <summary>
        /// Each holds the task of the latest request of its kind; a new request cancels the
        /// previous one first, so only the newest caller waits for the page.
        /// </summary>
        protected TaskCompletionSource<object> loadUrlRequestTaskSource;
        protected TaskCompletionSource<object> reloadContentTaskSource;

        public IWebView WebView { get; }

        public event EventHandler NavigationStarted;
        public event EventHandler<NavigationEventArgs> NavigationFinished;

        public WebViewManager(IWebView webView)
        {
            WebView = webView ?? throw new ArgumentNullException(nameof(webView));
            WebView.Delegate = this;
        }

        public bool IsLoadingUrlRequest
        {
            get
            {
                // True while either latest task is still pending; before any request has been
                // made, both sides give false.
                return (!loadUrlRequestTaskSource?.Task.IsCompleted ?? false) || (!reloadContentTaskSource?.Task.IsCompleted ?? false);
            }
        }

        public virtual Task LoadUrlRequest(string url, bool clearCache = false)
        {
            loadUrlRequestTaskSource?.TrySetCanceled();

            loadUrlRequestTaskSource = new TaskCompletionSource<object>();

            RunOnUiThread(() =>
            {
                WebView.LoadUrlRequest(url, clearCache);
            });

            return loadUrlRequestTaskSource.Task;
        }

        public Task ReloadContent()
        {
            reloadContentTaskSource?.TrySetCanceled();

            reloadContentTaskSource = new TaskCompletionSource<object>();

            RunOnUiThread(() => WebView.ReloadContent());

            return reloadContentTaskSource.Task;
        }

        public virtual bool ShouldLoadUrlRequest(string url)
        {
            return true;
        }

        public virtual bool ShouldStartNavigation(string url)
        {
            return true;
        }

        public virtual void DidStartNavigation(object token)
        {
            NavigationStarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A finished navigation completes both pending tasks at once, whichever request caused it.
        /// TrySet calls do nothing on a task that is already completed or cancelled, so repeated
        /// callbacks are harmless.
        /// </summary>
        public virtual void DidFinishNavigation(object token)
        {
            loadUrlRequestTaskSource?.TrySetResult(null);
            reloadContentTaskSource?.TrySetResult(null);

            NavigationFinished?.Invoke(this, new NavigationEventArgs());
        }

        /// <summary>
        /// A failure faults both pending tasks with the same error and reports it through
        /// NavigationFinished.
        /// </summary>
        public virtual void DidFailNavigation(object token, Exception error)
        {
            loadUrlRequestTaskSource?.TrySetException(error);
            reloadContentTaskSource?.TrySetException(error);

            NavigationFinished?.Invoke(this, new NavigationEventArgs(error));
        }

        protected void RunOnUiThread(Action action)
        {
            ThreadingUtil.RunOnUiThread(action);
        }
    }

    public class NavigationEventArgs : EventArgs
    {
        public Exception Error { get; }
        public bool Success => Error == null;

        public NavigationEventArgs()
        {
        }

        public NavigationEventArgs(Exception error)
        {
            this.Error = error;
        }
    }
}

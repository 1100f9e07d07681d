/*
 * Drives a web view through a WebViewManager and mirrors its loading on the busy indicator. Loads
 * and reloads run on the thread pool, set busy around the awaited request and pass failures to
 * HandleError; IsBusy sets IsLoading, which notifies the view only when the value changes.
 * Navigation events also toggle busy, but only for navigations that start while the manager is not
 * loading a request, so one load is not counted twice. The constructor subscribes to these events
 * and Dispose unsubscribes from them.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.WebView.Managers;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Base.ViewModels
{
	public class WebViewViewModel : BaseViewModel
	{
		protected IWebViewViewManager WebViewViewManager { get; }
		protected WebViewManager WebViewManager { get; }
		protected bool isUserInitiatedNavigationEvent;

		public WebViewViewModel(IWebViewViewManager webViewViewManager, WebViewManager webViewManager) : base(webViewViewManager)
		{
			WebViewViewManager = webViewViewManager ?? throw new ArgumentNullException(nameof(webViewViewManager));
			WebViewManager = webViewManager ?? throw new ArgumentNullException(nameof(webViewManager));

			WebViewManager.NavigationStarted += OnWebViewNavigationStarted;
			WebViewManager.NavigationFinished += OnWebViewNavigationFinished;
		}

		public override void Dispose()
		{
			base.Dispose();

			WebViewManager.NavigationStarted -= OnWebViewNavigationStarted;
			WebViewManager.NavigationFinished -= OnWebViewNavigationFinished;
		}

		public virtual void LoadUrlAsyc(string url)
		{
			Task.Run(async () =>
			{
				IsBusy(true);

				try
				{
					await WebViewManager.LoadUrlRequest(url);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				IsBusy(false);
			});
		}

		public virtual void ReloadContentAsyc()
		{
			Task.Run(async () =>
			{
				IsBusy(true);

				try
				{
					await WebViewManager.ReloadContent();
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				IsBusy(false);
			});
		}

		public virtual void RestoreContentAsyc(string url)
		{
			// A null current URL counts as empty. If the page already shown starts with the
			// requested URL, ignoring case, it is reloaded; otherwise the requested URL is loaded
			// anew.
			var currentUrl = WebViewManager.WebView.CurrentUrl ?? string.Empty;

			if (currentUrl.StartsWith(url, StringComparison.InvariantCultureIgnoreCase))
			{
				ReloadContentAsyc();
			}
			else
			{
				LoadUrlAsyc(url);
			}
		}

		protected virtual void OnWebViewNavigationStarted(object sender, EventArgs e)
		{
			isUserInitiatedNavigationEvent = !WebViewManager.IsLoadingUrlRequest;
			if (isUserInitiatedNavigationEvent)
			{
				IsBusy(true);
			}
		}

		protected virtual void OnWebViewNavigationFinished(object sender, NavigationEventArgs e)
		{
			if (isUserInitiatedNavigationEvent)
			{
				IsBusy(false);
			}
		}
	}
}

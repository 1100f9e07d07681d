/*
 * Loads a caller-supplied URL in the quick-links web view and reacts to messages posted by the
 * page. The URL replaces the one in the base configuration while its data is kept. Each message
 * either raises an error, opens an external deep link or clears the busy state.
 */
using System.Collections.Generic;
using Cylera.Mobile.Services.IoC;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.QuickLinks;
using System.Threading.Tasks;
using System;
using Cylera.Social.Services;

namespace CyleRa.Business.Url
{
    /// <summary>
    /// Empty message type used as the view model's type argument.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class UrlMessage
    {
    }

    public class UrlWebViewModel:QuickLinksWebViewModel<UrlMessage>
    {
        private readonly string url;

        protected virtual IDeepLinkService DeepLinkService { get => Locator.Get<IDeepLinkService>(); }

        public UrlWebViewModel(IQuickLinksWebViewManager viewManager,  string url) : base(viewManager)
        {
            this.url = url;
        }

        protected override async Task<IQuickLinksConfig> GetConfigAsync()
        {
            var config = await base.GetConfigAsync();
            // Keeping the base Data preserves the ErrorTag that OnMesssageReceived compares
            // against.
            return new QuickLinksConfig { Url = url, Data = config.Data };
        }

        public override void OnNavigationEnded()
        {
            base.OnNavigationEnded();
            IsBusy(false);
        }

        public override void OnMesssageReceived(string message)
        {
            if (message == lastConfig.Data.ErrorTag)
            {
                HandleError(new ApplicationException($"Navigation Failed: {message}"));
            }
            else if (IsExternalURLDeeplink(message))
            {
                DeepLinkService.TryOpenDeepLink(message);
            }
            else
            {
                // Any other message clears the busy state after a 300 ms delay on a background
                // task.
                Task.Run(async () =>
                {
                    await Task.Delay(300);
                    IsBusy(false);
                });
            }
        }

        protected virtual bool IsExternalURLDeeplink(string url)
        {
            return DeepLinkParser.TryParseExternalURLDeepLink(url);
        }

        public override bool IsNavigationAllowed(string url)
        {
            return true;
        }

        protected override List<string> AddCustomScripts(string dataString)
        {
            var returnValue = base.AddCustomScripts(dataString);
            // Drops the script that clears local storage, so the page's local storage is not wiped
            // by the injected scripts.
            returnValue.Remove("window.localStorage.clear()");
            
            return returnValue;
        }
    }
}

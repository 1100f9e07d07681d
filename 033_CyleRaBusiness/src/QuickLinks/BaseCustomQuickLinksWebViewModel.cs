/*
 * Handles messages posted from a quick-links web page. A null message is ignored. An impression
 * message is reported to analytics. Any other message counts as a tap: it is reported, and a valid
 * link then opens either in the in-app web view or through in-app navigation. Subclasses supply
 * ViewName, which tags every analytics call. The script list from the base class is reused without
 * the local-storage clearing script.
 */
using CyleRa.Business.Common.Navigation;
using System.Collections.Generic;
using static CyleRa.Business.QuickLinks.QuickLinksAnalyticsUtil;

namespace CyleRa.Business.QuickLinks
{
    public abstract class BaseCustomQuickLinksWebViewModel : QuickLinksWebViewModel<QuickLinkMessage>
    {
        public abstract string ViewName { get; }
        protected virtual INavigationService NavigationService => Locator.Get<INavigationService>();
        public BaseCustomQuickLinksWebViewModel(IQuickLinksWebViewManager viewManager)
            : base(viewManager)
        {
        }

        protected override void OnMesssageReceived(QuickLinkMessage message)
        {
            if (message == null) { return; }

            if (!message.IsImpression)
            {
                OnElementClicked(message);
            }
            else
            {
                OnQuickLinkTileImpression(message, ViewName);
            }
        }
        protected virtual void OnElementClicked(QuickLinkMessage message)
        {
            OnQuickLinkTap(message, ViewName);

            // The null check uses ?. because subclasses can call this override directly. Links
            // that are not valid are still counted as taps but are not opened.
            if (message?.IsValidLink == true)
            {
                if (message.OpenInAppWebView)
                {
                    // The returned task is not awaited, so this method returns before the page
                    // opens. If NavigationService resolves to null, nothing opens.
                    NavigationService?.OpenWebViewAsync(message.Link);
                }
                else 
                {
                    NavigationService?.NavigateInsideAppAsync(message.Link);
                }
            }
        }
        protected override List<string> AddCustomScripts(string dataString)
        {
            List<string> scripts = base.AddCustomScripts(dataString);
            // Remove deletes only the first entry that matches this exact string. If the base list
            // has no such entry, nothing changes.
            scripts.Remove("window.localStorage.clear()");

            return scripts;
        }


    }
}

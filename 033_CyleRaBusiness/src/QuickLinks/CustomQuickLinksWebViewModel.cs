/*
 * Wraps the base quick links config for a tabbed view, appending the tab id to the URL as a query
 * string.
 */
using System.Threading.Tasks;

namespace CyleRa.Business.QuickLinks
{
    public class CustomQuickLinksWebViewModel : BaseCustomQuickLinksWebViewModel
    {
        readonly int tabId;
        public override string ViewName => "Quick Links";

        public CustomQuickLinksWebViewModel(IQuickLinksWebViewManager viewManager, int tabId) : base(viewManager)
        {
            this.tabId = tabId;
        }

        protected override async Task<IQuickLinksConfig> GetConfigAsync()
        {
            IQuickLinksConfig config = await base.GetConfigAsync();
            // Returns a new config holding only Url and Data, so EmailAddress and Uri from the
            // base are not copied. For example, Url "page" with tabId 3 becomes "page?tabId=3".
            return new QuickLinksConfig
            {
                Url = $"{config.Url}?tabId={tabId}",
                Data = config.Data
            };
        }
    }
}

/*
 * Async source of quick-link sections, which QuickLinksViewModel awaits while loading.
 */
using System.Threading.Tasks;
using CyleRa.Mobile.QuickLinks.Models;
using System.Collections.Generic;

namespace CyleRa.Mobile.QuickLinks.Providers
{
    public interface IQuickLinksDataProvider
	{
  		Task<IList<QuickLinkSection>> GetQuickLinks();
	}
}

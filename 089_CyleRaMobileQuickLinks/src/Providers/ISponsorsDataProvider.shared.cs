/*
 * Async source of sponsor items, which QuickLinksViewModel rotates through one at a time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Mobile.QuickLinks.Models;

namespace CyleRa.Mobile.QuickLinks.Providers
{
    public interface ISponsorsDataProvider
	{
		Task<IList<SponsorItem>> GetSponsors();
	}
}

// Stands in for the ad server that serves the web ads ("announcements") shown among and above the
// tee-time results; no course-app config or API of the project serves them, and no ad service can
// be reached here.
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace AdServer
{
	public class AnnouncementAdServer : IAnnouncementProvider
	{
		// No ad is booked on this host: a config with no announcements and no top banner.
		public Task<AnnouncementConfig> GetAnnouncementConfigAsync()
		{
			return Task.FromResult(new AnnouncementConfig { Announcements = new List<Announcement>() });
		}
	}
}

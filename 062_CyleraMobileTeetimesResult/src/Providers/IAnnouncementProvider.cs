using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// Defines the behavior for an announcement results configuration provider
    /// </summary>
    public interface IAnnouncementProvider
    {
        /// <summary>
        /// Retrieves the TeetTimeResultsApp announcement configuration
        /// </summary>
        /// <returns>A AnnouncementConfig object with the properties from the TeeTimeResultsApp</returns>
        Task<AnnouncementConfig> GetAnnouncementConfigAsync();
    }
}

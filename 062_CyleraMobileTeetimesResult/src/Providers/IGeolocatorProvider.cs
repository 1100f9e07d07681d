using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// Geolocator provider.
    /// </summary>
    public interface IGeolocatorProvider
    {
        /// <summary>
        /// Gets the user's current location.
        /// </summary>
        /// <returns>The user's current location.</returns>
        Task<QueryResponse<UserCurrentLocation>> GetLocation();
    }
}

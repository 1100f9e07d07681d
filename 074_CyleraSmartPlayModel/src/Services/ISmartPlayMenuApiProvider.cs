using Cylera.Mobile.Services.Common.Models;
using Cylera.Smart.Play.Model.DataContracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Model.Services
{
    /// <summary>
    /// Contract for all of the API Providers Product methods. 
    /// </summary>
    /// <remarks>
    /// These methods only make direct calls to the azure-based API
    /// in the most minimally processed way pssible. Authorization is handled here. 
    /// </remarks>
    public interface ISmartPlayMenuApiProvider
    {
        /// <summary>
        /// Returns every menu for one location of the given vendor. The location is identified by a
        /// long, matching the course ids used by the order provider.
        /// </summary>
        Task<HttpQueryResponse<IList<Menu>>> GetMenuByLocationAsync(string vendorId, long locationId);
    }
}

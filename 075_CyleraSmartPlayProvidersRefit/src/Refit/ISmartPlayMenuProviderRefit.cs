using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using Cylera.Smart.Play.Model.DataContracts;


namespace Cylera.Smart.Play.Providers.Refit.Refit
{
    [Headers("Accept: application/json")]
    public interface ISmartPlayMenuProviderRefit
    {
        /// <summary>
        /// Gets the menus async.
        /// </summary>
        /// <returns>The menus async.</returns>
        /// <param name="courseId">Course identifier.</param>
        [Get("/internal/vendors/{vendorId}/course/{courseId}")]
        Task<IList<Menu>> GetMenusAsync(string vendorId, long courseId);
    }
}

using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Services;
using Cylera.Smart.Play.Model.Utils;
using Cylera.Smart.Play.Providers.Refit.Refit;
using Cylera.Mobile.Services.Common.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

namespace Cylera.Smart.Play.Providers.Refit.Provider
{
    /// <summary>
    /// SmartPlayMenu provider implements ISmartPlayMenuApiProvider
    /// </summary>
    public class SmartPlayMenuApiProvider : ISmartPlayMenuApiProvider
    {
        /// <summary>
        /// Reference to api
        /// </summary>
        protected ISmartPlayMenuProviderRefit api;

        /// <summary>
        /// Creates an instance of SmartPlayMenuApiProvider
        /// </summary>
        /// <param name="api">Api for smartplay menu</param>
        public SmartPlayMenuApiProvider(ISmartPlayMenuProviderRefit api)
        {
            // The field is not readonly, so subclasses may replace the api after construction.
            this.api = api;
        }

        /// <summary>
        /// Gets menu by location asynchronous.
        /// </summary>
        /// <param name="vendorId">The vendor identifier.</param>
        /// <param name="courseId">Course Id.</param>
        /// <returns>Menus for the course.</returns>
        public async Task<HttpQueryResponse<IList<Menu>>> GetMenuByLocationAsync(string vendorId, long courseId)
        {
            // Failures come back inside the wrapper. An ApiException keeps its status code, a
            // cancellation becomes a TimeoutException, and anything else is passed on as is.
            try
            {
                // ConfigureAwait(true) resumes on the caller's captured context.
                var menus = await api.GetMenusAsync(vendorId, courseId).ConfigureAwait(true);

                return new HttpQueryResponse<IList<Menu>>(menus);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<IList<Menu>>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse<IList<Menu>>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<IList<Menu>>(ex);
            }
        }
    }
}

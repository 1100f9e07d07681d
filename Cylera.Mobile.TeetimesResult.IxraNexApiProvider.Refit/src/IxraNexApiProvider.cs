using System;
using System.Threading.Tasks;
using Cylera.Mobile.IxraNex.Api;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimesResult.IxraNexApiProvider.Refit
{
    /// <summary>
    /// Course details from the reviews service over Refit.
    /// </summary>
    public class IxraNexApiProvider : ICourseDetailsApiProvider
    {
        protected readonly IIxranexRefit api;

        public IxraNexApiProvider(IIxranexRefit api)
        {
            this.api = api;
        }

        public async Task<QueryResponse<IxraNexInfo>> GetSimpleCourseInfo(int facilityId)
        {
            try
            {
                return new QueryResponse<IxraNexInfo>(await api.GetSimpleCourseInfo(facilityId).ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                return new QueryResponse<IxraNexInfo>(ex);
            }
        }
    }
}

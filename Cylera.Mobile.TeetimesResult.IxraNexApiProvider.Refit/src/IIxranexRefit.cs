using System.Threading.Tasks;
using Cylera.Mobile.IxraNex.Api;
using Refit;

namespace Cylera.Mobile.TeetimesResult.IxraNexApiProvider.Refit
{
    /// <summary>
    /// The reviews service's entry for a facility: its courses (images, review statistics) and
    /// listings.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface IIxranexRefit
    {
        [Get("/facilities/{facilityId}")]
        Task<IxraNexInfo> GetSimpleCourseInfo(int facilityId);
    }
}

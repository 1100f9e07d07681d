using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;

namespace CyleRa.Business.Store.Cache
{
    public interface IGiftCertificatesCache
    {
        Task<IEnumerable<GiftCertificateInfo>> GetAsync(IEnumerable<int> facilityIds);
        Task InsertAsync(IEnumerable<int> facilityIds, IEnumerable<GiftCertificateInfo> entities);
    }
}

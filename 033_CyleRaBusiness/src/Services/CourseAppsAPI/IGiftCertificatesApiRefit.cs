/*
 * Declares one Refit call that fetches gift certificates through a POST, so the request object
 * travels as the serialized body marked by [Body].
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;
using Refit;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface IGiftCertificatesApiRefit
    {
        [Post("/applications/{applicationId}/gift-certificates")]
        Task<List<GiftCertificateInfo>> GetGiftCertificatesAsync(int applicationId, [Body] GiftCertificatesRequest request);
    }
}

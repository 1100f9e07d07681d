/*
 * Akavache-backed cache of gift-certificate info that only fixes its storage key and hands the
 * blob cache to OnlineStoreCache.
 */
using Akavache;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;

namespace CyleRa.Business.Store.Cache
{
    public class GiftCertificatesCache : OnlineStoreCache<GiftCertificateInfo>, IGiftCertificatesCache
    {
        protected override string Key => "GiftCertificatesKey";

        public GiftCertificatesCache(IBlobCache cache) : base(cache)
        {
        }
    }
}

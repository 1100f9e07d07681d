/*
 * Maps a facility id to a course id and caches the answer in Akavache's in-memory cache under a
 * per-facility key. GetCourseId reads the cache and only calls FetchCourseId on a miss.
 * FetchCourseId loads the facility for the current channel and hands it to RoundSetupManager with
 * the scoring and hole lookup services. A failed lookup yields an empty string, and that value is
 * evicted so it is never served again. The class also supplies the HMAC-SHA256 hashing for its
 * signature-generator base.
 */
using System;
using System.Reactive.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Checkout.Service.Api;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.Business.Services.CoursePlay
{
    public class GpsConfigurationProvider : BaseCyleRaScoringSignatureGenerator
    {
        private const string CourseIdByFacilityIdCacheKey = "CourseIdByFacilityId";
        protected ICourseAppsScoringService CourseAppsScoringService => Locator.Get<ICourseAppsScoringService>();
        protected ICyleRaFacilityApi facilityApi => Locator.Get<ICyleRaFacilityApi>();
        protected CourseHoleLookupService CourseHoleLookupService => Locator.Get<CourseHoleLookupService>();
        protected RoundSetupManager RoundSetupManager => Locator.Get<RoundSetupManager>();
        protected ICourseServiceApiKeyProvider CourseServiceApiKeyProvider => Locator.Get<ICourseServiceApiKeyProvider>();
        /// <summary>
        /// In-memory only, so cached course ids last for the life of the process.
        /// </summary>
        protected IBlobCache Cache => BlobCache.InMemory;

        protected override byte[] HashSecret(byte[] text, byte[] secret)
        {
            // Keys the HMAC with the secret and hashes the text, giving a 32-byte digest.
            return new HMACSHA256(secret).ComputeHash(text);
        }

        public async Task<string> GetCourseId(int facilityId)
        {
            // For example, facility 42 gives the key "CourseIdByFacilityId-42".
            var key = $"{CourseIdByFacilityIdCacheKey}-{facilityId}";
            var courseId = await Cache.GetOrFetchObject(
                key,
                () => FetchCourseId(facilityId));
            // GetOrFetchObject stores whatever the fetch returns, including the empty string from
            // a failure. Invalidating it here makes the next call for this facility fetch again.
            if (string.IsNullOrEmpty(courseId))
            {
                await Cache.Invalidate(key);
            }

            return courseId;
        }

        protected async Task<string> FetchCourseId(int facilityId)
        {
            try
            {
                var facility =
                    await facilityApi.GetFacility(CyleRa.Model.AppEnvironment.ChannelId.ToString(), facilityId);

                var courseId = await RoundSetupManager.GetCourseIdByFacility(
                    CourseServiceApiKeyProvider.ApplicationId,
                    facility,
                    CourseAppsScoringService,
                    CourseHoleLookupService);

                return courseId;
            }
            catch (Exception)
            {
                // Any failure yields an empty string instead of throwing. GetCourseId removes
                // that value from the cache, so later calls for the facility fetch again.
                return string.Empty;
            }
        }
    }
}

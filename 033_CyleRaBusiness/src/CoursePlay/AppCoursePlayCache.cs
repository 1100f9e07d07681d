/*
 * Exposes the shared course-play cache as a concrete app type and passes the secure cache, the
 * regular cache, the auth service and the image service straight to the base.
 */
using Akavache;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.CoursePlay.AkavacheCache;
using CyleRa.Mobile.ImageService;

namespace CyleRa.Business.CoursePlay
{
    public class AppCoursePlayCache : CoursePlayCache
    {
        public AppCoursePlayCache(IBlobCache secureCache, IBlobCache cache, IAuthenticationService authService, IGolferImageService imageService) : base(secureCache, cache, authService, imageService)
        {
        }
    }
}

/*
 * AppCoursePlayCache adds no behaviour of its own; it passes the secure cache, the general cache,
 * the authentication service and the golfer image service straight to CoursePlayCache.
 */
using Akavache;
using CyleRa.CoursePlay.AkavacheCache;
using CyleRa.Mobile.ImageService;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Business
{
    public class AppCoursePlayCache : CoursePlayCache 
    {
        public AppCoursePlayCache(IBlobCache secureCache, IBlobCache cache, IAuthenticationService authService, IGolferImageService imageService) : base(secureCache, cache, authService, imageService)
        {
        }
    }
}

/*
 * Declares Refit interfaces for the course-apps API: gift certificates, memberships, in-app
 * notifications, partner search and tee times. Refit builds each HTTP call from the attributes:
 * route placeholders are filled from parameters of the same name, [Body] parameters are serialized
 * into the request content, and the other parameters become query values under their AliasAs names
 * or their own names. Every method sends the header X-RefitCache with the value false, and
 * applicationId always goes into the path.
 */
using CyleRa.Business.Common.Pagination;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.PartnerBooking;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using CyleRa.Business.TeetimesResult;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface IGiftCertificatesApiRefit
    {
        [Headers("X-RefitCache: false")]
        [Get("/gc/mobile/{**applicationId}/gifts_cards")]
        Task<List<GiftCertificateInfo>> GetGiftCertificatesAsync(int applicationId, [Body]GiftCertificatesRequest request);
    }
}

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface IMembershipsApiRefit
    {
        [Headers("X-RefitCache: false")]
        [Post("/memberships/mobile/{applicationId}")]
        Task<List<FacilityMemberships>> GetMembershipsAsync(int applicationId, [Body]MembershipsRequest request);

        [Headers("X-RefitCache: false")]
        [Get("/memberships/mobile/{applicationId}/user_memberships")]
        Task<List<FacilityMembershipDetails>> GetMembershipsForUserAsync(int applicationId, [AliasAs("email")]string email);
    }
}

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface INotificationsApiRefit
    {
        [Headers("X-RefitCache: false")]
        [Get("/notifications/mobile/{applicationId}/in_app_notifications")]
        Task<PagedItems<Notification>> GetInAppNotifications(int applicationId, int inboxTab, [AliasAs ("email")] string email,
            int limit, int offset);

        [Headers("X-RefitCache: false")]
        [Get("/notifications/mobile/{applicationId}/on_arrival")]
        Task<Notification> GetNotificationOnArrival(int applicationId, [AliasAs("email")] string email);


        [Headers("X-RefitCache: false")]
        [Get("/notifications/mobile/{applicationId}/on_departure")]
        Task<Notification> GetNotificationOnDeparture(int applicationId, [AliasAs("email")] string email);


        [Headers("X-RefitCache: false")]
        [Put("/notifications/mobile/{applicationId}/{notificationId}")]
        Task MarkNotificationAsRead(int applicationId, int notificationId, [AliasAs("email")]string email);

    }
}

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface IPartnerBookingApiRefit
    {
        [Headers("X-RefitCache: false")]
        [Get("/naypr/mobile/{applicationId}/search_playerpartners")]
        Task<List<PartnerBookingUser>> GetPlayerPartnersAsync(
            int applicationId,
            [AliasAs("name")]string name,
            [AliasAs("facilityId")]int facilityId
            );
    }
}

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface ITeeTimesApiRefit
    {
        [Headers("X-RefitCache: false")]
        [Post("/teetimes/mobile/{applicationId}/facilities")]
        Task<System.Collections.Generic.IEnumerable<FacilityFilter>> GetFacilitiesAsync(
            int applicationId,
            [AliasAs("IsIOS")]bool isIOS,
            [Body]List<int> facilityIds
            );


        [Headers("X-RefitCache: false")]
        [Post("/teetimes/mobile/{applicationId}/facilities_tee_times")]
        Task<TeeTimeCollectionCourseApp> GetTeeTimesByFacilitiesAsync(
            int applicationId,
            [AliasAs("mindate")]string minDate,
            [AliasAs("maxdate")]string maxDate,
            [AliasAs("IsIOS")]bool isIOS, 
            [AliasAs("userEmail")]string userEmail,
            [AliasAs("pricemin")]string pricemin,
            [AliasAs("pricemax")]string pricemax,
            [AliasAs("playercount")]string playercount, 
            [AliasAs("ratetags")]string ratetags,
            [AliasAs("timemin")]string timemin,
            [AliasAs("timemax")]string timemax,
            [AliasAs("holecount")]string holecount,
            [AliasAs("take")]string take,
            [AliasAs("skip")]string skip,
            [AliasAs("sortby")]string sortby,
            [AliasAs("sortdirection")]string sortdirection,
            [AliasAs("ratetype")]string ratetype,
            [AliasAs("mode")]string mode,
            [AliasAs("cashModelOnly")]bool tradeOnly,
            [Body]List<int> facilityIds
            );

        [Headers("X-RefitCache: false")]
        [Get("/teetimes/mobile/{applicationId}/facilities_tee_times_search")]
        Task<IEnumerable<FacilitySearchCourseApp>> GetFacilitiesSearch(
            int applicationId,
            [AliasAs("mindate")] string minDate,
            [AliasAs("maxdate")] string maxDate,
            [AliasAs("IsIOS")] bool isIOS, 
            [AliasAs("pricemin")] string pricemin,
            [AliasAs("pricemax")] string pricemax,
            [AliasAs("playercount")] string playercount,
            [AliasAs("ratetags")] string ratetags,
            [AliasAs("timemin")] string timemin,
            [AliasAs("timemax")] string timemax,
            [AliasAs("holecount")] string holecount,
            [AliasAs("take")] string take,
            [AliasAs("skip")] string skip,
            [AliasAs("sortby")] string sortby,
            [AliasAs("sortdirection")] string sortdirection,
            [AliasAs("ratetype")] string ratetype,
            [AliasAs("mode")] string mode,
            [AliasAs("cashModelOnly")] bool tradeOnly
            );
    } 
}

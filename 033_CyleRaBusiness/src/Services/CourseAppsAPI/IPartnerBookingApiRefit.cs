/*
 * Declares one Refit GET that searches partner-booking users, sending name and facilityId as query
 * parameters next to the application id in the path.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.PartnerBooking;
using Refit;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface IPartnerBookingApiRefit
    {
        [Get("/applications/{applicationId}/partnerbooking/users")]
        Task<List<PartnerBookingUser>> GetPlayerPartnersAsync(int applicationId, string name, int facilityId);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.PartnerBooking;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Service;
using CyleRa.Model;

namespace CyleRa.Business.PartnerBooking
{
    public interface IPartnerBookingService
    {
        Task<IEnumerable<PartnerBookingUser>> GetPlayerPartnersAsync(int facilityId, string name);
    }
}

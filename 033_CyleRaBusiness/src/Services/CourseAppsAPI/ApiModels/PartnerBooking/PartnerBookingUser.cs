/*
 * Identifies a partner booking user by Id, name and email address.
 */
namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.PartnerBooking
{
    public class PartnerBookingUser
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string EmailAddress { get; set; }
    }
}

/*
 * Carries a customer's contact details and email and SMS opt-in state, with a message per channel,
 * an optional FacilityId and BeAuthData. EmailStatus and SmsStatus are fields separate from
 * OptMailEnabled and OptSmsEnabled.
 */
namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    public class OptInProfileStatus
    {
        public string SessionId { get; set; }
        public string CustomerId { get; set; }
        public string Email { get; set; }
        public string Token { get; set; }
        public string Phone { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool EmailStatus { get; set; }
        public bool SmsStatus { get; set; }
        public string MailMessage { get; set; }
        public string SmsMessage { get; set; }
        public int? FacilityId { get; set; }
        public bool OptMailEnabled { get; set; }
        public bool OptSmsEnabled { get; set; }
        public BeAuthData BeAuthData { get; set; }
    }
}

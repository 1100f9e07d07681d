/*
 * Builds the user payload for the course-apps API from a UserProfile plus the application id,
 * device type and Firebase token supplied by the caller. MapFromBusinessObject overwrites every
 * property, so an instance can be refilled, and it always attaches a new Address filled from the
 * profile's address.
 */
using CyleRa.Business.Common.Enums;
using CyleRa.Mobile.Models.Enumerations;
using Cylera.Mobile.Services.Authentication.Models;
using System;

namespace CyleRa.Business.Services.CourseAppsApi.ApiModels
{
    public class User
    {
        public int? ApplicationId { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Gender? Gender { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string PhoneNumber { get; set; }
        public Address Address { get; set; }
        public DeviceType DeviceType { get; set; }
        public string FirebaseToken { get; set; }

        /// <summary>
        /// user is read without a null check, so passing null throws a NullReferenceException at
        /// the first member access.
        /// </summary>
        public void MapFromBusinessObject(UserProfile user, int applicationId, DeviceType deviceType, string fireBaseToken = "")
        {
            this.ApplicationId = applicationId;
            this.Username = user.Username;
            this.FirstName = user.FirstName;
            this.LastName = user.LastName;
            this.Gender = user.Gender;
            this.DateOfBirth = user.DateOfBirth;
            this.PhoneNumber = user.PhoneNumber;
            // The API's Email comes from the profile's EmailAddress property.
            this.Email = user.EmailAddress;
            // A new Address is created on every call, even when user.Address is null, in which
            // case its fields stay null.
            this.Address = new Address();
            this.Address.MapFromBusinessObject(user.Address);
            this.DeviceType = deviceType;
            this.FirebaseToken = fireBaseToken;
        }
    }
}

using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Base;
using Cylera.Mobile.Services.Authentication;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public enum CustomerProfileEditingMode
    {
        Default,
        /// <summary>
        /// Editing mode for the GPS scoring flow, as opposed to the normal profile edit.
        /// </summary>
        GPSScoring,
        PreProfileRefactorStyle = Default,
        /// <summary>
        /// The compact form: the fields after gender are hidden.
        /// </summary>
        PostProfileRefactorStyle,
        /// <summary>
        /// A profile that lacks required fields: state and postal code follow the country.
        /// </summary>
        FIELD_EDITING,
        /// <summary>
        /// Opened from round setup to edit the handicap.
        /// </summary>
        Handicap
    }

    /// <summary>
    /// Explicit numbers keep each field stable when the enum is stored or exchanged; do not
    /// renumber.
    /// </summary>
    public enum UserProfileField
    {
        EmailAddress = 1,
        Password = 2,
        Username = 3,
        FirstName = 4,
        LastName = 5,
        PhoneNumber = 6,
        Gender = 7,
        DateOfBirth = 8,
        OverEighteen = 9,
        AddressLine1 = 10,
        AddressLine2 = 11,
        Country = 12,
        PostalCode = 13,
        StateOrProvince = 14,
        City = 15,
        Handicap = 16,
        AboutMe = 17,
        HomeCourse = 18,
        FavoriteCourses = 19,
        AverageScore = 20,
        SkillLevel = 21,
        GolfFrequency = 22,
        PlayStyle = 23,
        Line1 = AddressLine1,
        State = StateOrProvince,
        GolfHandicap = Handicap,
        ProfileDetails_Biography = AboutMe,
        ProfileDetails_AverageScore = AverageScore
    }
}

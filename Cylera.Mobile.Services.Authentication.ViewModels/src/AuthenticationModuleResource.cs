using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Mobile.Models.Enumerations;

namespace Cylera.Mobile.Services.Authentication.ViewModels
{
    /// <summary>
    /// Fixed English texts, handicap limits and per-country form rules of the sign-in and account
    /// screens. The apps set <see cref="LoginViewBenefits"/> from their remote config.
    /// </summary>
    public static class AuthenticationModuleResource
    {
        /// <summary>
        /// Two spaces stand in for required profile fields the forms do not collect, because empty
        /// values are rejected by the server.
        /// </summary>
        public static string EmptyProfileValueWorkaround => "  ";

        // Create Account message
        public static string UserCreationSuccessMessage => "You have created an account.";
        public static string UserCreationFailureMessage => "Unable to create an account.";

        public static string YourChangesHaveNotBeenSaved => "Your changes have not been saved";
        public static string ToSaveYourChangesTapCancelBelow => "To save your changes tap cancel below and then tap update profile.";

        public static string AgeRestrictionError => "You must be 18 years or older.";
        public static string EmailAddressInUseError => "Email address already in use.";
        public static string UsernameInUseError => "Username already in use.";
        public static string UsernameInvalidError => "Username must contain letters and numbers and be between 5 and 20 characters.";

        //Buttons
        public static string Cancel => "Cancel";
        public static string Continue => "Continue";

        //Fields
        public static string EmailAddress => "Email Address";
        public static string Username => "Username";
        public static string FirstName => "First Name";
        public static string LastName => "Last Name";
        public static string Gender => "Gender";
        public static string DateOfBirth => "Date of Birth";
        public static string PhoneNumber => "Phone Number";
        public static string AddressLine1 => "Address Line 1";
        public static string Country => "Country";
        public static string PostalCode => "Postal Code";
        public static string StateOrProvince => "State or Province";
        public static string City => "City";
        public static string GolfHandicap => "Golf Handicap";

        //Gender
        public static string GenderMale => "Male";
        public static string GenderFemale => "Female";

        //Handicap
        public static float HandicapMaleMin => -10.0f;
        public static float HandicapMaleMax => 36.4f;
        public static float HandicapFemaleMin => HandicapMaleMin;
        public static float HandicapFemaleMax => 40.4f;

        //Input Fields, as the server's messages name them
        public static string InputEmailAddress => "email address";
        public static string InputPassword => "password";
        public static string InputFirstName => "first name";
        public static string InputLastName => "last name";
        public static string InputDateOfBirth => "date of birth";
        public static string InputPhoneNumber => "phone number";
        public static string InputAddressLine1 => "address";
        public static string InputCity => "city";
        public static string InputStateProvince => "state or province";
        public static string InputPostalCode => "postal code";
        public static string InputCountry => "country";

        /// <summary>
        /// For example "postal code" gives "A valid postal code is required."
        /// </summary>
        public static Func<string, string> InputFieldError = (fieldName) => $"A valid {fieldName} is required.";

        /// <summary>
        /// The benefits of an account listed on the login screen; set by the app.
        /// </summary>
        public static string[] LoginViewBenefits { get; set; }

        /// <summary>
        /// One benefit a line, each behind a bullet; empty when the app set none.
        /// </summary>
        public static string GetLoginViewBenefitText()
        {
            var benefits = LoginViewBenefits?.Where(x => !string.IsNullOrWhiteSpace(x)) ?? Enumerable.Empty<string>();
            return string.Join("\n", benefits.Select(x => "\u2022 " + x));
        }

        public static IDictionary<Gender, string> GendersMap = new Dictionary<Gender, string>()
        {
            { CyleRa.Mobile.Models.Enumerations.Gender.Male, GenderMale },
            { CyleRa.Mobile.Models.Enumerations.Gender.Female, GenderFemale }
        };

        /// <summary>
        /// Returns null for any gender missing from GendersMap.
        /// </summary>
        public static string GetGenderString(Gender gender)
        {
            if (GendersMap.ContainsKey(gender))
                return GendersMap[gender];

            return null;
        }

        /// <summary>
        /// Rounds to one decimal place, so 12.46 gives 12.5.
        /// </summary>
        public static float DecimateHandicapValue(float v) => (float)Math.Round(v * 10) / 10;

        /// <summary>
        /// Every gender except Female gets the male range.
        /// </summary>
        public static (float, float) GetHandicapRange(Gender gender)
        {
            if (gender == CyleRa.Mobile.Models.Enumerations.Gender.Female)
                return (HandicapFemaleMin, HandicapFemaleMax);
            else
                return (HandicapMaleMin, HandicapMaleMax);
        }

        // Countries listed first in the country pickers; these also show the "State or Province" field.
        public static string[] FirstCountries = new[] { "US", "ENG", "IE", "NIR", "SCT", "WLS" };
        public static ISet<string> StateProvinceEnabledForCountries = new HashSet<string>(FirstCountries);

        /// <summary>
        /// Countries in this set hide the postal code field.
        /// </summary>
        public static ISet<string> PostalCodeDisabledForCountries = new HashSet<string>(new [] { "AO", "AG", "AW", "BS", "BZ", "BJ", "BW", "BF", "BI", "CM", "CF", "KM", "CG", "CD", "CK", "CI", "DJ", "DM", "GQ", "ER", "FJ", "TF", "GM", "GH", "GD", "GN", "GY", "HK", "IE", "JM", "KE", "KI", "MO", "MW", "ML", "MR", "MU", "MS", "NR", "AN", "NU", "KP", "PA", "QA", "RW", "KN", "LC", "ST", "SA", "SC", "SL", "SB", "SO", "ZA", "SR", "SY", "TZ", "TL", "TK", "TO", "TT", "TV", "UG", "AE", "VU", "YE", "ZW" });
    }
}

/*
 * Holds the English display text and a few numeric limits used by the profile screen, as static
 * members that other classes read directly. Most members are expression-bodied properties that
 * return a literal on each read. The picker placeholders and permission texts are plain static
 * fields that can be reassigned. ErrorMessageUtil and ResourceUtil turn several of these into
 * validation messages and enum labels. SocialProfileUtil falls back to the default values when
 * profile data is missing.
 */
namespace CyleRa.Social.ViewModels.ProfileScreen.Util
{
    public static class Resource
    {

        /// <summary>
        /// Returns two spaces, so string.IsNullOrEmpty is false for it while
        /// string.IsNullOrWhiteSpace is true.
        /// </summary>
        public static string EmptyValueWorkaround => "  ";

        //Error messages
        public static string Error => "Error";
        /// <summary>
        /// These general error texts are read-only properties; editing the literal here changes
        /// every screen that shows them.
        /// </summary>
        public static string AnUnknownErrorOccurred => "An unknown error occurred.";
        public static string AnUnknownErrorOccurredRetry => "An unknown error occurred.Please try again later.";
        public static string ProfileError => "An error occurred while loading this profile. Please try again later.";
        public static string ProfileUpdateError => "An error occurred while updating your profile. Please try again later.";
        public static string FriendRequestError => "An error occurred while processing this friend request. Please try again later.";
        public static string ProfilePhotoUpdateError => "An error occurred while updating your profile photo. Please try again later.";
        /// <summary>
        /// ErrorMessageUtil returns this text unchanged for the OverEighteen field, without the
        /// InputFieldError template.
        /// </summary>
        public static string AgeRestrictionError => "You must be 18 years or older.";
        public static string EmailAddressInUseError => "Email address already in use.";
        public static string UsernameWordingError => "Username contains wording that is not allowed by our system.";
        public static string UsernameInUseError => "Username already in use.";
        /// <summary>
        /// ErrorMessageUtil returns this text as-is for the Username field; its stated rules are
        /// only text and are not checked anywhere in this class.
        /// </summary>
        public static string UsernameInvalidError => "Username must contain letters and numbers and be between 5 and 20 characters.";
        /// <summary>
        /// The numbers in this message are literal text and are not read from
        /// ResourceUtil.AverageScoreMinValue and AverageScoreMaxValue, so a change to either side
        /// must be repeated by hand.
        /// </summary>
        public static string AverageScoreError => "Average score must be between 54 - 130.";
        /// <summary>
        /// ErrorMessageUtil returns this unchanged for the AboutMe field.
        /// </summary>
        public static string AboutMeError => "Your bio contains wording that is not allowed by our system. Please revise your entry and submit again.";

        // Create Account message
        public static string UserCreationSuccessMessage => "You have created an account.";
        /// <summary>
        /// Like the success message above, this is fixed text with no placeholders.
        /// </summary>
        public static string UserCreationFailureMessage => "Unable to create an account.";

        /// <summary>
        /// These two sentences are separate properties, so callers decide how to combine them.
        /// </summary>
        public static string YourChangesHaveNotBeenSaved => "Your changes have not been saved";
        public static string ToSaveYourChangesTapCancelBelow => "To save your changes tap cancel below and then tap update profile.";

        //Buttons
        public static string OK => "OK";
        public static string Back => "Back";
        public static string Cancel => "Cancel";
        public static string Save => "Save";
        public static string Continue => "Continue";
        public static string Select => "Select";
        public static string Edit => "Edit";

        //Profile
        public static string Profile => "Profile";
        public static string MyProfile => "My Profile";
        public static string EditProfilePhoto => "Edit Profile Photo";
        public static string AccountInformation => "Account Information";
        public static string SocialBio => "Social Bio";
        /// <summary>
        /// EditMyProfile is read on each access, because this is an expression-bodied property, so
        /// renaming that button text also updates this prompt.
        /// </summary>
        public static string YourProfileIsIncomplete => "Your profile is looking a bit empty. Why not tell us more about yourself?\n\nTap on "+EditMyProfile+" below.";
        public static string ModifyProfilePhoto => "Modify Profile Photo";
        public static string RemoveCurrentPhoto => "Remove Current Photo";
        public static string UpdatePhotoFromLib => "Select from photos";
        public static string UpdatePhotoFromCamera => "Take a picture";
        public static string EditMyProfile => "Edit Profile";
        public static string SendRequest => "Send Request";
        public static string RequestPending => "Sent";
        public static string AcceptRequest => "Accept Request";
        public static string RemoveFriend => "Remove Friend";

        //Profile Defaults
        public static string DefaultName => "User";
        /// <summary>
        /// SocialProfileUtil shows this dash when a friend count or rounds booked is zero or
        /// missing, and when an average score is null and the default is requested.
        /// </summary>
        public static string DefaultValue => "-";
        public static string DefaultUnknown => "Unknown";
        /// <summary>
        /// This is the label for the Undefined skill level and golf frequency entries, and the
        /// fallback when those fields or the play style are null.
        /// </summary>
        public static string DefaultUnspecified => "Unspecified";

        //Unvalidated Data
        public static string EmailAddress => "Email Address";
        /// <summary>
        /// These labels are separate from the lowercase Input values further down, which fill the
        /// InputFieldError template.
        /// </summary>
        public static string Password => "Password";
        public static string Username => "Username";
        public static string FirstName => "First Name";
        public static string LastName => "Last Name";
        public static string Gender => "Gender";
        public static string DateOfBirth => "Date of Birth";
        public static string PhoneNumber => "Phone Number";
        public static string AddressLine1 => "Address Line 1";
        public static string AddressLine2 => "Address Line 2";
        public static string Country => "Country";
        public static string PostalCode => "Postal Code";
        public static string StateOrProvince => "State or Province";
        public static string City => "City";
        /// <summary>
        /// These labels cover the golf-specific profile fields.
        /// </summary>
        public static string GolfHandicap => "Golf Handicap";
        public static string AboutMe => "About Me";
        public static string AverageScore => "Average Score";
        public static string SkillLevel => "Skill Level";
        public static string GolfFrequency => "Golf Frequency";
        public static string PlayStyle => "Preferred Play Style";

        //Gender
        public static string GenderMale => "Male";
        /// <summary>
        /// ResourceUtil.GendersMap pairs these with Gender.Male and Gender.Female.
        /// </summary>
        public static string GenderFemale => "Female";

        //Handicap
        public static string Handicap => "Handicap";
        /// <summary>
        /// GetHandicapRange returns these as a min/max pair: the female pair for Gender.Female and
        /// the male pair for any other value.
        /// </summary>
        public static float HandicapMaleMin => -10.0f;
        public static float HandicapMaleMax => 36.4f;
        /// <summary>
        /// This is defined in terms of the male minimum, so changing HandicapMaleMin moves both
        /// lower bounds.
        /// </summary>
        public static float HandicapFemaleMin => HandicapMaleMin;
        public static float HandicapFemaleMax => 40.4f;

        //Skill Level
        public static string SkillLevelBeginner => "Beginner";
        /// <summary>
        /// ResourceUtil.SkillLevelMap maps each SkillLevel value to one of these labels.
        /// </summary>
        public static string SkillLevelDuffer => "Duffer";
        public static string SkillLevelIntermediate => "Intermediate";
        public static string SkillLevelAdvanced => "Advanced";
        public static string SkillLevelLocalLegend => "Local Legend";
        public static string SkillLevelTournamentChamp => "Tournament Champ";

        //Golf Frequency
        public static string GolfFrequencyFewTimesPerWeek => "Few times a week";
        /// <summary>
        /// ResourceUtil.GolfFrequencyMap maps each GolfFrequency value to one of these labels.
        /// </summary>
        public static string GolfFrequencyOncePerWeek => "Once a week";
        public static string GolfFrequencyOncePerMonth => "Once a month";
        public static string GolfFrequencyOnceEveryThreeMonths => "Once every three months";
        public static string GolfFrequencyOncePerYear => "Once a year";

        //Play Style
        public static string PlayStyleUnspecified => "None Specified";
        /// <summary>
        /// For a profile with several options, GetPlayStyle joins these with ", " in
        /// ResourceUtil.PlayStyleList order; for example, Competitive with Drinks gives
        /// "Competitive, Drinks".
        /// </summary>
        public static string PlayStyleCompetitive => "Competitive";
        public static string PlayStyleFriendly => "Friendly";
        public static string PlayStyleWager => "Wager";
        public static string PlayStyleDrinks => "Drinks";
        public static string PlayStyleTeamPlay => "Team Play";
        public static string PlayStyleCouples => "Couples";
        public static string PlayStyleMulligans => "Mulligans";

        // Pickers
        public static string GenderPickerEmptyValue = "[Select a Gender]";
        /// <summary>
        /// The picker placeholders use "=" rather than "=&gt;", so they are assignable static
        /// fields initialised once, not read-only properties.
        /// </summary>
        public static string CountryPickerEmptyValue = "[Select a Country]";
        public static string StatePickerEmptyValue = "[Select a State]";

        //Input Fields
        public static string InputEmail => "email";
        /// <summary>
        /// ErrorMessageUtil puts this into InputFieldError, giving "A valid email address is
        /// required."
        /// </summary>
        public static string InputEmailAddress => "email address";
        public static string InputPassword => "password";
        public static string InputUsername => "username";
        public static string InputFirstName => "first name";
        public static string InputLastName => "last name";
        public static string InputGender => "gender";
        public static string InputDateOfBirth => "date of birth";
        public static string InputPhoneNumber => "phone number";
        /// <summary>
        /// This single value serves both address lines in ErrorMessageUtil.
        /// </summary>
        public static string InputAddressLine1 => "address";
        /// <summary>
        /// The remaining Input values are lowercase because they sit mid-sentence in the
        /// InputFieldError template.
        /// </summary>
        public static string InputCity => "city";
        public static string InputStateProvince => "state or province";
        public static string InputPostalCode => "postal code";
        public static string InputCountry => "country";

        //Image Capture
        public static string ImageCaptureCamera => "Camera";
        /// <summary>
        /// These labels are fixed literals with no placeholders.
        /// </summary>
        public static string ImageCaptureGallery => "Gallery";
        public static string ImageCaptureFolderTitle => "Albums";
        public static string ImageCaptureImageTitle => "Galleries";
        public static string ImageCaptureDoneTitle => "Done";
        public static string ImageCaptureSavePath => "Cylera";

        // OS
        public static string OpenAppSettings => "Go to Settings";
        
        // Permission features
        public static string UnsuportedFeatureTitle = "Unsupported feature";
        /// <summary>
        /// These permission texts are also assignable fields, like the picker placeholders.
        /// </summary>
        public static string UnsuportedFeatureMessage = "This feature is not supported on this device";
    
        /// <summary>
        /// This title and message are separate fields, so callers can show them apart or together.
        /// </summary>
        public static string PermissionDeniedTitle = "Permission Denied";
        public static string PermissionDeniedMessage = "You must allow the app to use the camera";
    }
}

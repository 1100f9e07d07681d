/*
 * Fixed English text for the three-step account creation flow; some entries are composite format
 * strings meant for string.Format.
 */
namespace CyleRa.Compete.Features.AccountCreation.Resources
{
    /// <summary>
    /// These are const, so callers in other assemblies embed the values at compile time and see a
    /// change only after being rebuilt.
    /// </summary>
    public static class AccountCreationResources
    {
        public const string CreateAccountTitle = "Create an Account";

        /// <summary>
        /// The step total is written into all three step labels, so adding a step means editing
        /// CreateAccountStep, CredentialsStep and AddressStep together.
        /// </summary>
        public const string CreateAccountStep = "Step 1 of 3";

        public const string EmailFieldText = "Email Address";

        public const string FirstNameFieldText = "First Name";

        public const string LastNameFieldText = "Last Name";

        public const string ContinueBtnText = "Continue";

        public const string BackBtnText = "Back";

        public const string CredentialsTitle = "Create Credentials";

        public const string CredentialsStep = "Step 2 of 3";

        public const string UsernameFieldText = "Username";

        public const string PasswordFieldText = "Password";

        public const string AddressTitle = "Your Location";
        
        public const string AddressStep = "Step 3 of 3";

        public const string AddressCountryFieldText = "Country";

        public const string AddressStateFieldText = "State";

        public const string AddressPostalCodeFieldText = "Postal Code";

        public const string CreateAccountBtnText = "Create Account";

        public const string SelectCountryText = "Select Country";

        public const string SelectStateText = "Select State or Province";

        public const string ValidationErrorTitle = "Error";

        /// <summary>
        /// string.Format(WelcomeTitle, "Golfer") produces "Welcome Golfer!".
        /// </summary>
        public const string WelcomeTitle = "Welcome {0}!";

        public const string WelcomeBtnText = "Ok";

        public const string HandicapFieldText = "Handicap";
        
        public const string GenderFieldText = "Gender";  

        public const string RequiredFieldGender = "Gender required.";

        /// <summary>
        /// Needs three arguments: string.Format(RequiredFieldHandicap, "Golfer", 0, 10) gives "The
        /// handicap for Golfer must be a number between 0 and 10."
        /// </summary>
        public const string RequiredFieldHandicap = "The handicap for {0} must be a number between {1} and {2}.";

        public const string InvalidEmailLenghtTitleText = "Validation Error";

        /// <summary>
        /// {0} takes the length limit.
        /// </summary>
        public const string InvalidEmailLenghtText = "The email address provided must be less than {0} characters";
    }
}

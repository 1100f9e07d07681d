/*
 * Holds fixed text for the login and password-reset screens. The const members are compile-time
 * values that get copied into each caller. The static fields can be reassigned at runtime.
 */
namespace CyleRa.Compete.Features.Login.Resources
{
    public static class CompeteLoginResources
    {
        #region Strings

        /// <summary>
        /// The newline splits the title across two lines.
        /// </summary>
        public const string WelcomeTitle = "Welcome Back\nto the Competition!";
        public const string ForgotPasswordText = "Forgot your password?";
        public const string EmailPlaceholderText = "Email";
        public const string PasswordPlaceholderText = "Password";
        public const string LoginBtnText = "Log In";
        public const string SignUpText = "Sign Up";
        public static string BackBtnText = "Back";
        public static string AuthErrorTitle = "Error";
        public static string InvalidLoginText = "Invalid login.";
        public static string ForgotPasswordTitle = "Forgot your password?";
        public static string ForgotPasswordSubTitle = "Enter your email to reset your password.";
        public static string SendLinkBtnText = "Send Reset Link";
        /// <summary>
        /// Used as the button label of the alert built in CompeteLoginViewModel.ShowMessage,
        /// including the success alert after a reset link is sent.
        /// </summary>
        public static string ForgotPasswordSuccess = "Ok";

        #endregion Strings
    }
}

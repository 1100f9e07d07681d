namespace Cylera.Mobile.Services.Authentication.Models
{
	/// <summary>
	/// Represents the settings that are usually returned from the password recovery page.
	/// </summary>
	public class PasswordRecoverySettings
	{
		/// <summary>
		/// Url to the forgot password page.
		/// </summary>
		public string ForgotPasswordUrl { get; set; }

		/// <summary>
		/// Url on the site to reset the password.
		/// </summary>
		public string ResetPasswordUrl { get; set; }

		/// <summary>
		/// Url on the site with the login.
		/// </summary>
		public string LoginUrl { get; set; }

		/// <summary>
		/// Title for the validation error text on the client side.
		/// </summary>
		public string TitleValidationErrorText { get; set; }

		/// <summary>
		/// Data validation error text.
		/// </summary>
		public string ValidationErrorText { get; set; }

		/// <summary>
		/// Title for the error text on the client side.
		/// </summary>
		public string TitleErrorText { get; set; }

		/// <summary>
		/// Error text.
		/// </summary>
		public string GeneralErrorText { get; set; }

		/// <summary>
		/// Title for the success text on the client side.
		/// </summary>
		public string TitleSuccessText { get; set; }

		/// <summary>
		/// Success text.
		/// </summary>
		public string SuccessText { get; set; }
	}
}

namespace Cylera.Mobile.Services.Authentication.Providers
{
	/// <summary>
	/// Information about what to display and do on the Sign Up page.
	/// </summary>
	public interface IAccountCreationConfigurationProvider
	{
		/// <summary>
        /// Html text to use in the Terms and Privacy section.
        /// </summary>
		string TermsAndPrivacyHtml { get; }

		/// <summary>
        /// Html text to use the Email Opt In Section.
        /// </summary>
		string EmailOptInLabelHtml { get; }

		/// <summary>
        /// Text to use in the Email Opt In Pop Up.
        /// </summary>
		string EmailOptInPopUpText { get; }

		/// <summary>
        /// Should the user be given the option to opt-in to receiving
        /// emails.
        /// </summary>
		bool EmailOptInEnabled { get; }
	}
}

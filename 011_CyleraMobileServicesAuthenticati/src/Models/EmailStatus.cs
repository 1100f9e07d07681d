namespace Cylera.Mobile.Services.Authentication.Models
{
	/// <summary>
	/// Object representing information about an email status.
	/// </summary>
	public class EmailStatus
	{
		/// <summary>
		/// A boolean defining if the email is in use.
		/// </summary>
		public bool IsEmailInUse { get; set; }
	}
}

namespace Cylera.Mobile.Services.Authentication.Models
{
	/// <summary>
	/// An API token representation.
	/// </summary>
	public class ApiToken
	{
		/// <summary>
		/// The creation date for the token.
		/// </summary>
		public System.DateTime CreationDate { get; set; }
		/// <summary>
		/// Value of the token itself.
		/// </summary>
		public string Value { get; set; }
	}
}

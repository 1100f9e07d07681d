namespace Cylera.Mobile.Services.Authentication.Models
{
	/// <summary>
	/// Login credentials with a username and a password.
	/// </summary>
	public class AuthenticationCredentials
	{
		/// <summary>
		/// Username value.
		/// </summary>
		public string Username { get; private set; }
		/// <summary>
		/// Password value.
		/// </summary>
		public string Password { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="AuthenticationCredentials"/> class.
		/// </summary>
		/// <param name="username">Username value.</param>
		/// <param name="password">Password value.</param>
		public AuthenticationCredentials(string username, string password)
		{
			// Values are stored as given, with no check for null or empty; callers must validate
			// before constructing. Setters are private, so the pair cannot change after creation.
			Username = username;
			Password = password;
		}
	}
}

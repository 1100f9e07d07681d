using System;

namespace Cylera.Mobile.Services.Authentication.Exceptions
{
	/// <summary>
	/// Exception raised when the login and password are not 
	/// matching what the server expects.
	/// </summary>
	public class InvalidCredentialsException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="InvalidCredentialsException"/> class.
		/// </summary>
		/// <param name="message">Message of the exception</param>
		public InvalidCredentialsException(string message) : base(message)
		{
		}
	}
}

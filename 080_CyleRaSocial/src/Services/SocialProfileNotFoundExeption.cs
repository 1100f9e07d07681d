/*
 * Signals that a social profile could not be found, carrying a message and optionally the
 * exception that caused it.
 */
using System;

namespace CyleRa.Social.Services
{
	public class SocialProfileNotFoundExeption : Exception
	{
		public SocialProfileNotFoundExeption(string message) : base (message){}
		public SocialProfileNotFoundExeption(string message, Exception innerException) : base (message, innerException){}
	}
}

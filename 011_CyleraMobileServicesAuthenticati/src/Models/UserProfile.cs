using System;
using CyleRa.Mobile.Models.Enumerations;

namespace Cylera.Mobile.Services.Authentication.Models
{
	/// <summary>
	/// The signed-in customer's profile as the app keeps it.
	/// </summary>
	public class UserProfile
	{
		public string Guid { get; set; }
		public string Username { get; set; }
		public string EmailAddress { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public Gender? Gender { get; set; }
		public DateTime? DateOfBirth { get; set; }
		public string PhoneNumber { get; set; }
		public float? Handicap { get; set; }
		public UserProfileAddress Address { get; set; }
	}

	/// <summary>
	/// The customer's postal address.
	/// </summary>
	public class UserProfileAddress
	{
		public string Line1 { get; set; }
		public string Line2 { get; set; }
		public string City { get; set; }
		public string StateProvince { get; set; }
		public string StateProvinceCode { get; set; }
		public string Country { get; set; }
		public string PostalCode { get; set; }
	}
}

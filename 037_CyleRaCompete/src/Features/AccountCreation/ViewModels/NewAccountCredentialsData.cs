/*
 * Carries the email, password and username for a new account; TrimData strips outer whitespace
 * from the email and username.
 */
using System;

namespace CyleRa.Compete.Features.AccountCreation.ViewModels
{
    public class NewAccountCredentialsData : NewAccountData
    {
        public void TrimData()
        {
            // The null-conditional keeps a null value as null rather than throwing; Password is
            // deliberately not touched.
            EmailAddress = EmailAddress?.Trim();
            Username = Username?.Trim();
        }
        public string EmailAddress { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
    }
}

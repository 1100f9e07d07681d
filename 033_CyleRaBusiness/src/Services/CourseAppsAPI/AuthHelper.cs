/*
 * Computes the value sent in the x-courseapps-key header. The application ID as text, the pepper
 * constant and the secret are joined, UTF-8 encoded, SHA-512 hashed and written as hex.
 */
using System.Security.Cryptography;
using System.Text;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public static class AuthHelper
    {
        private const string pepper = "YOUR_API_PEPPER";

        public static string GetHashSignature(int applicationId, string secret)
        {
            string apiUniqueSecretSaltPepper = applicationId + pepper + secret;

            using (SHA512 sha512Hash = SHA512.Create())
            {
                byte[] data = sha512Hash.ComputeHash(Encoding.UTF8.GetBytes(apiUniqueSecretSaltPepper));

                StringBuilder builder = new StringBuilder();

                for (int i = 0; i < data.Length; i++)
                {
                    // x2 writes two lowercase hex digits per byte, so the 64-byte hash becomes 128
                    // characters.
                    builder.Append(data[i].ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}

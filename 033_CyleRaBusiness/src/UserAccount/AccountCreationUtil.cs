using System;

namespace CyleRa.Business.UserAccount
{
    public static class AccountCreationUtil
    {
        public static string DefaultUsernamePrefix = "CAuser";
        /// <summary>
        /// Strips everything but letters and digits, underscore included since \w matches it.
        /// Example: "jo_hn.doe@x" becomes "johndoex", giving the prefix "johndo".
        /// </summary>
        public static string NonAlphanumericCharsRegex = "[^\\w\\d]|_";

        /// <summary>
        /// Generate the username by using 6 chars of the input
        /// </summary>
        /// <param name="input">Input string</param>
        /// <returns>Generated username</returns>
        public static string GenerateUniqueUsername(string input)
        {
            // Default prefix
            var prefix = DefaultUsernamePrefix;

            //12 chars from timestamp
            var suffix = DateTime.Now.Ticks.ToString().Substring(0, 12);

            if (input != null)
            {
                var sanitized = System.Text.RegularExpressions.Regex
                    .Replace(input, NonAlphanumericCharsRegex, "");
                
                // We need at least 6 chars
                if (sanitized.Length >= 6)
                {
                    // Input with fewer than 6 characters after sanitizing keeps the default
                    // prefix.
                    prefix = sanitized.Substring(0, 6);
                }
            }
            
            return prefix + suffix;
        }
    }
}

/*
 * Builds a display name from a user profile: first and last name joined by a space, whichever one
 * is non-empty on its own, or null when both are empty or the profile is null.
 */
using Cylera.Mobile.Services.Authentication.Models;

namespace Cylera.Smart.Play.ViewModels.Utils
{
    public static class ProfileWrapper
    {
        public static string FullName(this UserProfile profile)
        {
            if (profile == null)
                return null;
            else if (!string.IsNullOrEmpty(profile.FirstName))
            {
                if (!string.IsNullOrEmpty(profile.LastName))
                {
                    return profile.FirstName + " " + profile.LastName;
                }
                else
                {
                    return profile.FirstName;
                }
            }
            else if (!string.IsNullOrEmpty(profile.LastName))
            {
                return profile.LastName;

            }
            return null;
        }
    }
}

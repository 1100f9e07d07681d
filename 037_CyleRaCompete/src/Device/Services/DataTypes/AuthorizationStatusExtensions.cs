/*
 * Counts both Authorized and AuthorizedAlways as granted; every other status value returns false.
 */
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Services.Interfaces;

namespace CyleRa.Compete.Device.Services.DataTypes
{
    public static class AuthorizationStatusExtensions
    {
        public static bool IsAuthorized(this AuthorizationStatus authorizationStatus)
        {
            return authorizationStatus == AuthorizationStatus.Authorized || authorizationStatus == AuthorizationStatus.AuthorizedAlways;
        }
    }
}

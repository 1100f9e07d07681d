/*
 * Permission state; Undetermined is 0 and the default.
 */
namespace CyleRa.Compete.Device.Services.DataTypes
{
    public enum AuthorizationStatus
    {
        Undetermined,
        Authorized,
        AuthorizedAlways,
        Denied
    }
}

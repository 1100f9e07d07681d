/*
 * Wraps one Firebase token string that is sent as a device update.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class DeviceUpdateInfo
    {
        public string FirebaseToken { get; set; }
    }
}

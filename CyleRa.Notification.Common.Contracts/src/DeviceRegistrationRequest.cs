using CyleRa.Notifications.PushManagement.Models;

namespace CyleRa.Notification.Common.Contracts
{
    /// <summary>
    /// Registers one device of the customer for an app's pushes.
    /// </summary>
    public class DeviceRegistrationRequest
    {
        public PushDevice Device { get; set; }
    }
}

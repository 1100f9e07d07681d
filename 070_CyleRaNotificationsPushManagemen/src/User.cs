namespace CyleRa.Notifications.PushManagement.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// A customer's push registrations, one subscription per app.
    /// </summary>
    [Preserve]
    public class User
    {
        public List<AppSubscription> AppList { get; set; }
    }

    [Preserve]
    public class PushDevice
    {
        public System.Guid DeviceID { get; set; }
        public string DeviceName { get; set; }
        public string OS { get; set; }
        public string OSVersion { get; set; }
        public string AppVersion { get; set; }
        public string PushToken { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>
    /// How a notification setting reaches the device.
    /// </summary>
    public enum NotificationType
    {
        Push,
        InApp
    }

    /// <summary>
    /// Keeps the marked model through linking.
    /// </summary>
    public class PreserveAttribute : System.Attribute
    {
    }
}

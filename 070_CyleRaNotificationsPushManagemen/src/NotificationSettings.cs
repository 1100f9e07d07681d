/*
 * Plain model of one named notification setting of a given type, carrying app-version and
 * setting-version strings.
 */
namespace CyleRa.Notifications.PushManagement.Models
{
    public class NotificationSettings
    {
        public string SettingName { get; set; }
        public string Description { get; set; }
        public NotificationType Type { get; set; }
        public string AppVersion { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Settings are on by default until switched off.
        /// </summary>
        public bool Enabled { get; set; } = true;
    }
}

using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class NotificationPreferenceCenterItem
    {
    }
}

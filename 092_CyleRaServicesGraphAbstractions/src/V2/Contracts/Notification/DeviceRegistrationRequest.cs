/*
 * Wraps the single push device a client sends to register for notifications.
 */
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Notification
{
    [DataContract]
    public class DeviceRegistrationRequest
    {
        [DataMember]
        public PushDevice Device { get; set; }
    }
}

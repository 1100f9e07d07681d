/*
 * Registration details for a device that receives push notifications: application id and app
 * version, device name, operating system and its version, manufacturer, idiom, the push token and
 * an active flag. Every member is a free string except Active, which defaults to false when
 * absent.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Customer
{
    [DataContract]
    public class CreateOrUpdatePushDeviceRegistrationRequest
    {
        [DataMember]
        public string ApplicationId { get; set; }

        [DataMember]
        public string DeviceName { get; set; }

        [DataMember]
        public string OS { get; set; }

        [DataMember]
        public string OSVersion { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }
        
        [DataMember]
        public string AppVersion { get; set; }

        [DataMember]
        public string PushToken { get; set; }

        [DataMember]
        public string Idiom { get; set; }

        [DataMember]
        public bool Active { get; set; }
    }
}

/*
 * Describes one device registered for push delivery: its identity, OS and app details, the push
 * token, an active flag and an optional channel.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer
{
    [DataContract]
    public class PushDevice
    {
        [DataMember]
        public Guid DeviceID { get; set; }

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

        [DataMember]
        public int? ChannelId { get; set; }

        /// <summary>
        /// CreatedOnUtc is nullable while LastUpdatedOnUtc is not, so an unset update time
        /// serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? CreatedOnUtc { get; set; }

        [DataMember]
        public DateTime LastUpdatedOnUtc { get; set; }
    }
}

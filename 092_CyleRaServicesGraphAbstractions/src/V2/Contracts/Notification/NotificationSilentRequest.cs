/*
 * Describes a push, silent by default, carrying key-value data to the listed customer ids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Notification
{
    [DataContract]
    public class NotificationSilentRequest
    {
        /// <summary>
        /// Without DataMember, AppID and IsSilentPush are left out of the serialized contract, so
        /// their defaults hold only for instances made in code.
        /// </summary>
        public string AppID { get; set; } = "CompeteApp";

        public bool IsSilentPush { get; set; } = true;

        [DataMember]
        public Dictionary<string, string> NotificationData { get; set; }

        [DataMember]
        public IEnumerable<Guid> CustomerIds { get; set; }
    }
}

/*
 * Serializable switch and label for an alternate tee-time option; it is off unless set, and the
 * label has a fixed default.
 */
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class AlternateTeetimeConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string OverrideLabel { get; set; } = "Pay Now & Save";
    }
}

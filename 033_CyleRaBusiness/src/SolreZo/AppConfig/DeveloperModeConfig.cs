using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    /// <summary>
    /// DeveloperModeConfig
    /// </summary>
    [DataContract]
    public class DeveloperModeConfig
    {
        /// <summary>
        /// Always true and never serialized, so no remote value changes it.
        /// </summary>
        [IgnoreDataMember]
        public bool IsRelease => true;

        [DataMember]
        public bool IsEnabled { get; set; } = false; // default false, only enable for dev testing

        [DataMember]
        public IEnumerable<string> AllowUserEmails { get; set; } = new string[] { "tester@example.com" };
    }
}

/*
 * Describes one sponsor entry from the remote settings, read from the adds array of
 * AppSettingData.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.AppSettings.Model
{
    [DataContract]
    public class Adds
    {
        [DataMember(Name = "url")]
        public string Url { get; set; }

        [DataMember(Name = "action_url")]
        public string ActionUrl { get; set; }

        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Index and Size arrive as plain integers; nothing here orders or bounds them.
        /// </summary>
        [DataMember(Name = "index")]
        public int Index { get; set; }

        [DataMember(Name = "size")]
        public int Size { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

    }
}

/*
 * POST body for the config call; Fields lists the settings to return.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.AppSettings.Model
{
    [DataContract]
    public class AppSettingRequest
    {
        [DataMember(Name = "Fields")]
        public List<string> Fields { get; set; }
    }
}

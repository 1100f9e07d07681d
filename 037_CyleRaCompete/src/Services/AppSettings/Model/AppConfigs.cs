/*
 * Response body of the config call; settings sit under the specificSettings key.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.AppSettings.Model
{
    [DataContract]
    public class AppConfigs
    {
        [DataMember(Name = "specificSettings")]
        public AppSettingData AppSettings { get; set; }
    }
}

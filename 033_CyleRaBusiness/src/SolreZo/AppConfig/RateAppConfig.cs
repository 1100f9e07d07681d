/*
 * Rate-app prompt settings: on by default, shown after a delay, with a store address and one
 * rating address per platform.
 */
using System.Runtime.Serialization;
using CyleRa.Model;

namespace SolreZo.AppConfig
{
    /// <summary>
    /// Rate-app prompt settings. The URL defaults come from CyleRaAppRateConstant.
    /// </summary>
    [DataContract]
    public class RateAppConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// The delay is stored in hours, not days, so a change given in days must be multiplied by
        /// 24; for example, 7 days becomes 168.
        /// </summary>
        [DataMember]
        public int DelayHours { get; set; } = 336;  // 14 days

        [DataMember]
        public string DirectAppStoreUrl { get; set; } = CyleRaAppRateConstant.DirectAppStoreUrl;

        [DataMember]
        public string RateAppUrlDroid { get; set; } = CyleRaAppRateConstant.RateAppUrlDroid;

        [DataMember]
        public string RateAppUrliOS { get; set; } = CyleRaAppRateConstant.RateAppUrliOS;
    }
}

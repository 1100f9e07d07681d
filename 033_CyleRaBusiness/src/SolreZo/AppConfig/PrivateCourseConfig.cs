/*
 * Private-course settings: an on/off switch, course and thank-you page addresses, keywords matched
 * in URLs, a badge image, and channel ids for which the badge is hidden.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class PrivateCourseConfig
    {
        [DataMember]
        public string ThankYouUrlKeyWord { get; set; }

        [DataMember]
        public string CourseUrl { get; set; }

        [DataMember]
        public string ThankYouUrl { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string BadgeImageUrl { get; set; }

        [DataMember]
        public string SearchNearbyUrlKeyWord { get; set; }

        /// <summary>
        /// Channel ids for which the private badge is hidden; there are four by default. Replacing
        /// the list replaces all four.
        /// </summary>
        [DataMember]
        public List<int> HidePrivateBadgeFromChannelIdsList { get; set; } = new List<int> {
            21202,
            21203,
            21267,
            21268
        };
    }
}

/*
 * Sponsor placements for the course-play GPS screens: three switches (all on by default), image
 * addresses for the scorecard and statistics headers and the statistics golf ball, and three
 * dictionaries describing the carousel items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class CoursePlayGPSSponsorConfig
    {
        [DataMember]
        public bool IsScorecardHeaderSponsorEnabled { get; set; } = true;

        [DataMember]
        public bool IsStatisticsHeaderSponsorEnabled { get; set; } = true;

        /// <summary>
        /// Only the carousel switch relates to the three dictionaries below; the two header
        /// switches pair with the header image addresses.
        /// </summary>
        [DataMember]
        public bool IsCarouselSponsorEnabled { get; set; } = true;

        [DataMember]
        public string HeaderSponsorScorecardUrl { get; set; } = "http://apps.teebooking.example/gn3/images/sponsors/course_play/Sponsor_Logo_White.png";

        [DataMember]
        public string HeaderSponsorStatisticsUrl { get; set; } = "http://apps.teebooking.example/gn3/images/sponsors/course_play/Sponsor_Logo_Black.png";

        [DataMember]
        public string StatisticsGolfBallUrl { get; set; } = "http://apps.teebooking.example/gn3/images/sponsors/course_play/Sponsor_Golf_Ball_Cropped.jpg";

        /// <summary>
        /// The three dictionaries share the keys "1" to "3". The same key picks an item's
        /// destination, image and display name, so adding or removing an item means changing all
        /// three.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> ImagesDestinationUrl { get; set; } = new Dictionary<string, string> { { "1", "https://www.sponsor.example/Project-%28a%29-QuasaVex/DW-JJA01.html" }, { "2", "https://www.sponsor.example/Project-%28s%29-QuasaVex/DW-JJA03.html" }, { "3", "https://www.sponsor.example/TP5x-QuasaVex/DW-WZ880.html" } };

        [DataMember]
        public Dictionary<string, string> ImagesUrl { get; set; } = new Dictionary<string, string> { { "1", "http://apps.teebooking.example/gn3/images/sponsors/course_play/projectA.jpg" }, { "2", "http://apps.teebooking.example/gn3/images/sponsors/course_play/projectS.jpg" }, { "3", "http://apps.teebooking.example/gn3/images/sponsors/course_play/projectTPX.jpg" } };

        /// <summary>
        /// Display names are keyed like ImagesUrl and ImagesDestinationUrl; a key missing from one
        /// dictionary leaves that item incomplete.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> ImagesNameDict { get; set; } = new Dictionary<string, string> { { "1", "Project(A)" }, { "2", "Project(S)" }, { "3", "ProjectTPX" } };
    }
}

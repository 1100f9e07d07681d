/*
 * Read-only sponsor configuration: switches for header, carousel and header stats, plus image,
 * destination and name lookups keyed by string.
 */
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Service.SponsorCofigs {
    public interface ICoursePlaySponsorConfigService {

        bool IsHeaderSponsorEnabled { get; }

        string HeaderSponsorUrlWhite { get; }

        bool IsCarouselSponsorEnabled { get; }

        Dictionary<string, string> ImagesDestinationUrl { get; }

        Dictionary<string, string> ImagesUrl { get; }

        Dictionary<string, string> ImagesNameDict { get; }

        bool IsHeaderStatsEnabled { get; }

        string GolfBallUrl { get; }

        /// <summary>
        /// Black and white header images have separate properties.
        /// </summary>
        string HeaderSponsorUrlBlack { get; }
    }
}

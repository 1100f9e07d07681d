/*
 * Exposes the course-play sponsor settings by reading each one from
 * AppConfigService.Configs.CoursePlaySponsorConfig on every property access, so nothing is cached
 * here and a reloaded configuration shows up on the next read.
 */
using CyleRa.Business.Services.AppConfig;
using CyleRa.CoursePlay.Service.SponsorCofigs;

namespace CyleRa.Business.Services.CoursePlay
{
    public class CoursePlaySponsorConfig : ICoursePlaySponsorConfigService
    {
        public bool IsHeaderSponsorEnabled => AppConfigService.Configs.CoursePlaySponsorConfig.IsScorecardHeaderSponsorEnabled;
        /// <summary>
        /// The "White" header URL is taken from the scorecard header setting.
        /// </summary>
        public string HeaderSponsorUrlWhite => AppConfigService.Configs.CoursePlaySponsorConfig.HeaderSponsorScorecardUrl;
        public bool IsCarouselSponsorEnabled => AppConfigService.Configs.CoursePlaySponsorConfig.IsCarouselSponsorEnabled;
        public System.Collections.Generic.Dictionary<string, string> ImagesDestinationUrl =>
            AppConfigService.Configs.CoursePlaySponsorConfig.ImagesDestinationUrl;
        public System.Collections.Generic.Dictionary<string, string> ImagesUrl => AppConfigService.Configs.CoursePlaySponsorConfig.ImagesUrl;
        public System.Collections.Generic.Dictionary<string, string> ImagesNameDict => AppConfigService.Configs.CoursePlaySponsorConfig.ImagesNameDict;
        /// <summary>
        /// Enabled by the statistics header sponsor flag, paired with GolfBallUrl and
        /// HeaderSponsorUrlBlack below.
        /// </summary>
        public bool IsHeaderStatsEnabled => AppConfigService.Configs.CoursePlaySponsorConfig.IsStatisticsHeaderSponsorEnabled;
        public string GolfBallUrl => AppConfigService.Configs.CoursePlaySponsorConfig.StatisticsGolfBallUrl;
        /// <summary>
        /// The "Black" header URL is taken from the statistics header setting.
        /// </summary>
        public string HeaderSponsorUrlBlack => AppConfigService.Configs.CoursePlaySponsorConfig.HeaderSponsorStatisticsUrl;

    }
}

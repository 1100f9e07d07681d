/*
 * Exposes the private-course settings (URLs, keywords, badge image and enabled flag) by reading
 * AppConfigService.Configs on each access. Every property throws if PrivateCourseConfig is not
 * loaded, because none of them null-checks it.
 */
using SolreZo.AppConfig;
using CyleRa.Business.Services.AppConfig;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace CyleRa.Business.Services.TeetimesResult
{
    public class PrivateCourseConfiguration : IPrivateCourseConfiguration
    {
        protected PrivateCourseConfig Config
        {
            get => AppConfigService.Configs.PrivateCourseConfig;
        }
        public string ThankYouUrlKeyWord => Config.ThankYouUrlKeyWord;
        public string CourseUrl => Config.CourseUrl;
        public string ThankYouUrl => Config.ThankYouUrl;
        public bool IsEnabled => Config.IsEnabled;
        public string BadgeImageUrl => Config.BadgeImageUrl;
        public string SearchNearbyUrlKeyWord => Config.SearchNearbyUrlKeyWord;
    }
}

/*
 * Builds absolute web links to app pages by appending fixed relative paths to a shared
 * LinkBuilder, which drops a trailing slash from the base and leading slashes from the path, then
 * joins them with one slash.
 */
namespace CyleRa.Mobile.Util.DeepLinks
{
    public static class GnDeepLinkUtil
    {
        public static string GnBaseUrl { get; set; } = "https://www.teebooking.example/";

        private static LinkBuilder _linkBuilder;
        /// <summary>
        /// The builder is made on first use from GnBaseUrl's value at that moment, so later changes
        /// to GnBaseUrl don't affect links.
        /// </summary>
        public static LinkBuilder LinkBuilder => _linkBuilder ?? (_linkBuilder = new LinkBuilder(GnBaseUrl));

        public static string GetAbsoluteUrl(string relativeUrl) => LinkBuilder.GetAbsoluteUrl(relativeUrl);

        public static string GetTeeTimeSearchUrl(string searchQuery) => GetAbsoluteUrl($"/tee-times/search#{ searchQuery }");

        public static string GetMyProfileUrl() => GetAbsoluteUrl("/my/profile");

        public static string GetPublicProfileUrl(string socialProfileId) => GetAbsoluteUrl($"golfer/{ socialProfileId }");

        public static string GetReservationInviteUrl(string reservationId) => GetAbsoluteUrl($"reservation-invite/{ reservationId }");

        public static string GetReservationUrl(string reservationId, bool isSanitizedReservation = false)
        {
            var sanitized = isSanitizedReservation ? "?sanitized=true" : string.Empty;

            return GetAbsoluteUrl($"account/booking-history/{ reservationId }/details{ sanitized }");
        }

        public static string GetRewardUrl(string rewardId) => GetAbsoluteUrl($"account/reward-history/{ rewardId }/details");

        public static string GetFacilityUrl(string facilityId) => GetAbsoluteUrl($"courses/{ facilityId }");
    }
}

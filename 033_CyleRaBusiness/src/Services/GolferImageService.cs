/*
 * Builds a golfer's avatar image URL from GolferId, optionally suffixed with a scoring friend id,
 * and returns an empty string when GolferId is blank.
 */
using CyleRa.Mobile.ImageService;

namespace CyleRa.Business.Services
{
    public class GolferImageService : IGolferImageService
    {
        public string GolferId { get; set; }

        public IBitmapImageService BitmapImageService
        {
            get => Locator.Get<IBitmapImageService>();
        }
        public string GetGolferImageUrl()
        {
            // Passing null selects the overload with no id suffix.
            return GetGolferFriendImageUrl(null);
        }

        public string GetGolferFriendImageUrl(int? scoringFriendId)
        {
            return GetGolferImageUrl(scoringFriendId);
        }

        public string GetGolferImageUrl(int? scoringGolferId)
        {
            var getGolferImageUrl = "";

            if (!string.IsNullOrWhiteSpace(GolferId))
            {
                var golferId = GolferId;

                if (scoringGolferId.HasValue)
                {
                    // For example, GolferId "123" with friend id 7 becomes "123_7", so the URL
                    // ends in "123_7.jpg".
                    golferId += string.Format("_{0}", scoringGolferId);
                }

                getGolferImageUrl = "http://s3.amazonaws.com/avatars.example/gn_users/" + golferId + ".jpg";
            }

            return getGolferImageUrl;
        }
    }
}

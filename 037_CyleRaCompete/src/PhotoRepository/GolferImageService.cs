using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Mobile.ImageService;

namespace CyleRa.Compete.PhotoRepository
{
    /// <summary>
    /// The photo address of the golfer whose id is set: "{id}.jpg" in the photo store; empty
    /// without an id.
    /// </summary>
    public class GolferImageService : IGolferImageService
    {
        public string GolferId { get; set; }

        public string GetGolferImageUrl()
        {
            return string.IsNullOrWhiteSpace(GolferId) ? string.Empty : PhotoHelper.GetPhotoUrl($"{GolferId}.jpg");
        }
    }
}

/*
 * App entry screen variant that adds a background image title and a text image URL.
 */
namespace CyleRa.Business.Services.AppEntryFlow.Models
{
    public class AppEntryFullScreenImage : AppEntryScreen
    {
        public string FullScreenBackgroundImageTitle { get; set; }
        public string FullScreenTextImageUrl { get; set; }
    }
}

/*
 * Marks a span of text, and the hyperlink subclass adds the URL that span should open.
 */
namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models
{
    public abstract class TextAttribute
    {
        public string Text { get; set; }
    }

    public class HyperlinkTextAttribute : TextAttribute
    {
        public string DestinationUrl { get; set; }
    }
}

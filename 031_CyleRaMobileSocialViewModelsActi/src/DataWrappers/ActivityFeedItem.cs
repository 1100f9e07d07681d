/*
 * Wraps an activity stream item for display, deriving an id and a short date from the source
 * object and exposing title, body, click action and destination set from outside. BodyTextHtml
 * renders the body as HTML: it encodes the text, swaps each hyperlink's text for a numbered
 * marker, then turns the markers into anchors. Equality and hashing go by the activity id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CyleRa.ActivityFeed.Models;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers
{
    public class ActivityFeedItem : FeedItem<ActivityStreamItem>
    {
        public string ActivityId
        {
            get
            {
                return SourceObject?.Id;
            }
        }

        public System.Action OnClick { get; set; }

        public string DateText
        {
            get
            {
                // Null without a source or time; otherwise the month abbreviation and day in the
                // current culture, such as "Mar 5".
                if (SourceObject?.Time == null)
                    return null;

                    return SourceObject.Time.ToString("MMM d");
            }
        }

        public string TitleText { get; set; }

        public string BodyText { get; set; }

        public string BodyTextHtml
        {
            get
            {
                // Encoding first leaves the body and each link text with no angle brackets, which
                // the markers rely on.
                var bodyText = WebUtility.HtmlEncode(BodyText);
                var links = new List<string>();

                foreach (var bodyTextAttribute in BodyTextAttributes ?? new List<TextAttribute>())
                {
                    if (bodyTextAttribute is HyperlinkTextAttribute)
                    {
                        var attribute = (HyperlinkTextAttribute)bodyTextAttribute;

                        var text = WebUtility.HtmlEncode(attribute.Text);

                        // A script URL gets no anchor, so its text stays as plain encoded text.
                        if (IsScriptUrl(attribute.DestinationUrl))
                            continue;

                        var link = $"<a href=\"{WebUtility.HtmlEncode(attribute.DestinationUrl)}\">{text}</a>";

                        // Replaces every occurrence of the encoded text with a marker made only of
                        // characters that encoded text never contains, so earlier anchors stay intact.
                        links.Add(link);
                        // Example: body "Hi Bob" with link text "Bob" becomes "Hi <><", and a
                        // second link would use "<>><". If two attributes share a text, the second
                        // finds nothing left to replace.
                        bodyText = bodyText.Replace(text, "<" + new string('>', links.Count) + "<");
                    }
                }

                for (var i = 0; i < links.Count; i++)
                    bodyText = bodyText.Replace("<" + new string('>', i + 1) + "<", links[i]);

                return bodyText;
            }
        }

        private static bool IsScriptUrl(string url)
        {
            if (url == null)
                return false;

            // Dropping whitespace and control characters means a tab or space inside "javascript:"
            // still counts as a script URL.
            var compact = new string(url.Where(c => !char.IsWhiteSpace(c) && !char.IsControl(c)).ToArray());
            return compact.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase);
        }

        public IList<TextAttribute> BodyTextAttributes { get; set; }

        public string DestinationUrl { get; set; }

        public ActivityFeedItem(ActivityStreamItem streamItem) : base(streamItem)
        {
        }

        public ActivityFeedItem()
        { }

        public override bool Equals(object obj)
        {
            var other = obj as ActivityFeedItem;

            if (other == null)
            {
                return false;
            }

            // Two items whose ids are both null compare equal.
            return Equals(ActivityId, other.ActivityId);
        }

        public override int GetHashCode()
        {
            // Without an id, hashing falls back to the base class.
            if (string.IsNullOrEmpty(ActivityId))
            {
                return base.GetHashCode();
            }

            return ActivityId.GetHashCode();
        }
    }
}

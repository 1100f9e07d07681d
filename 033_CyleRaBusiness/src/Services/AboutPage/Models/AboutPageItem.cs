/*
 * Models one About page row: title, optional plain text, destination URL, a click action a view
 * model assigns, and a Kind, defaulting to Link, that decides how a click is handled.
 */
using System;

namespace CyleRa.Business.Services.AboutPage.Models
{
    public class AboutPageItem
    {
        public string Title { get; set; }

        public string BodyPlainText { get; set; }

        public string DestinationUrl { get; set; }

        public Action OnClick { get; set; }

        public Type Kind { get; set; } = Type.Link;

        public bool OpenInNativeBrowser { get; set; }

        public enum Type
        {
            Link,
            ThirdParty,
            AppInfo,
            SolviTro,
            PlainText
        }
    }
}

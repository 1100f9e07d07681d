using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.About.Models
{
    /// <summary>
    /// A titled row. Click handling and decoration come from ViewItem.
    /// </summary>
    public class AboutListItem : ViewItem
    {
        public string TitleText { get; set; }
    }

    public class AboutAppInfoItem : ViewItem
    {
        public string VersionText { get; set; }

        public string PlatformText { get; set; }

        public string CopyrightText { get; set; }
    }
}

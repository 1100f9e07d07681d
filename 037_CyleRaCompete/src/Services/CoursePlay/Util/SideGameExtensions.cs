using System.Text.RegularExpressions;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.CoursePlay.Util
{
    /// <summary>
    /// SideGame extensions.
    /// </summary>
    public static class SideGameExtensions
    {
        /// <summary>
        /// Gets the icon url for the side game template.
        /// </summary>
        public static string GetIconUrl(this SideGameTemplateBase sideGameTemplate) =>
            GetIconUrl(sideGameTemplate?.Name);

        /// <summary>
        /// Gets the icon url for the side game template.
        /// </summary>
        public static string GetIconUrl(this SideGameTemplateVariantBase sideGameTemplateVariant) =>
            GetIconUrl(sideGameTemplateVariant?.DisplayName);

        /// <summary>
        /// Gets the icon url for the side game template.
        /// </summary>
        public static string GetIconUrl(this CasualPlaySideGameBase sideGame) => GetIconUrl(sideGame?.SideGameTemplateName);

        /// <summary>
        /// Gets the icon url for the side game template.
        /// </summary>
        public static string GetIconUrl(string sideGameName)
        {
            // A null name becomes empty, which produces a URL ending in "@2x.png".
            sideGameName = sideGameName ?? string.Empty;
            // Hyphens are removed before whitespace runs turn into hyphens, so original hyphens
            // never survive. Example: "Skins - Net" becomes "skins  net" and then "skins-net".
            var iconName = sideGameName?.ToLower()?.Trim()?.Replace("-", string.Empty);
            iconName = Regex.Replace(iconName, @"[\s]+", "-");
            // Always asks for the @2x image variant.
            var iconFileName = iconName + "@2x.png";
            // Other characters in the name go into the URL without escaping.
            return $"http://assets.sidegames.example/compete-v1/side-game-icons/{iconFileName}";
        }
    }
}

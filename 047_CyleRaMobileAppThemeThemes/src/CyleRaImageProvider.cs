/*
 * Gives BaseImageProvider the four CyleRa logo names, which use the Gn prefix. Each name must
 * match an embedded PNG, or GetImage returns null for that logo.
 */
using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class CyleRaImageProvider : BaseImageProvider
    {
        public CyleRaImageProvider() : base()
        {

        }

        protected override string BrandLogo =>
            "GnBrandLogo.png";

        protected override string BrandLogoLight =>
            "GnBrandLogoLight.png";

        protected override string BrandLogoCompact =>
            "GnBrandLogoCompact.png";

        protected override string BrandLogoCompactLight =>
            "GnBrandLogoCompactLight.png";
    }
}

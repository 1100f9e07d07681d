using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    /// <summary>
    /// The EvriVik logos. Each name must match an embedded PNG resource, or that logo returns
    /// null.
    /// </summary>
    public class EvriVikImageProvider : BaseImageProvider
    {
        public EvriVikImageProvider() : base()
        {

        }

        protected override string BrandLogo =>
            "EvriVikBrandLogo.png";

        protected override string BrandLogoLight =>
            "EvriVikBrandLogoLight.png";

        protected override string BrandLogoCompact =>
            "EvriVikBrandLogoCompact.png";

        protected override string BrandLogoCompactLight =>
            "EvriVikBrandLogoCompactLight.png";
    }
}

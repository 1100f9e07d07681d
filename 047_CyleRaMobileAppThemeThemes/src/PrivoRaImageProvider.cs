using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    /// <summary>
    /// The PrivoRa logos. The names omit the Brand segment that other providers use, and they must
    /// match the embedded PNGs exactly.
    /// </summary>
    public class PrivoRaImageProvider : BaseImageProvider
    {
        public PrivoRaImageProvider() : base()
        {

        }

        protected override string BrandLogo =>
            "PrivoRaLogo.png";

        protected override string BrandLogoLight =>
            "PrivoRaLogoLight.png";

        protected override string BrandLogoCompact =>
            "PrivoRaLogoCompact.png";

        protected override string BrandLogoCompactLight =>
            "PrivoRaLogoCompactLight.png";
    }
}

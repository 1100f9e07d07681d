using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    /// <summary>
    /// The BriroRio logos. The four names must match embedded PNG resources, or GetImage returns
    /// null.
    /// </summary>
    public class BriroRioImageProvider : BaseImageProvider
    {
        public BriroRioImageProvider() : base()
        {

        }

        protected override string BrandLogo =>
            "BriroRioBrandLogo.png";

        protected override string BrandLogoLight =>
            "BriroRioBrandLogoLight.png";

        protected override string BrandLogoCompact =>
            "BriroRioBrandLogoCompact.png";

        protected override string BrandLogoCompactLight =>
            "BriroRioBrandLogoCompactLight.png";
    }
}

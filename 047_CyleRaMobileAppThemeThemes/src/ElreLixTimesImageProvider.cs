using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    /// <summary>
    /// The ElreLixTimes logos use the Tot prefix. The embedded resource names must match exactly.
    /// </summary>
    public class ElreLixTimesImageProvider : BaseImageProvider
    {
        public ElreLixTimesImageProvider() : base()
        {

        }

        protected override string BrandLogo => 
            "TotBrandLogo.png";

        protected override string BrandLogoLight => 
            "TotBrandLogoLight.png";

        protected override string BrandLogoCompact => 
            "TotBrandLogoCompact.png";

        protected override string BrandLogoCompactLight => 
            "TotBrandLogoCompactLight.png";
    }
}

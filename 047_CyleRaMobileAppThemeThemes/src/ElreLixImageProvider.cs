using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    /// <summary>
    /// The ElreLix logos, kept separate from the ElreLixTimes logos, which use the Tot prefix.
    /// </summary>
    public class ElreLixImageProvider : BaseImageProvider
    {
        public ElreLixImageProvider() : base()
        {

        }

        protected override string BrandLogo => 
            "ElreLixBrandLogo.png";

        protected override string BrandLogoLight => 
            "ElreLixBrandLogoLight.png";

        protected override string BrandLogoCompact => 
            "ElreLixBrandLogoCompact.png";

        protected override string BrandLogoCompactLight => 
            "ElreLixBrandLogoCompactLight.png";
    }
}

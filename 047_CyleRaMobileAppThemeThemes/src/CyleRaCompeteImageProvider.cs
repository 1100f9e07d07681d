using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    /// <summary>
    /// Competition app logos, stored under the Gn prefix rather than the CyleRa name. The names
    /// must match the embedded resources.
    /// </summary>
    public class CyleRaCompeteImageProvider : BaseImageProvider
    {
        public CyleRaCompeteImageProvider() : base()
        {

        }

        protected override string BrandLogo => 
            "GnCompeteBrandLogo.png";

        protected override string BrandLogoLight => 
            "GnCompeteBrandLogoLight.png";

        protected override string BrandLogoCompact => 
            "GnCompeteBrandLogoCompact.png";

        protected override string BrandLogoCompactLight => 
            "GnCompeteBrandLogoCompactLight.png";
    }
}

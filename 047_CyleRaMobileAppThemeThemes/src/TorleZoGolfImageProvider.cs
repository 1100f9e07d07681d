using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    /// <summary>
    /// This provider pairs with TorleZoGolfTheme but loads files named Dorvanex. Renaming them
    /// requires renaming the embedded resources too.
    /// </summary>
    public class TorleZoGolfImageProvider : BaseImageProvider
    {
        public TorleZoGolfImageProvider() : base()
        {

        }

        protected override string BrandLogo => 
            "DorvanexBrandLogo.png";

        protected override string BrandLogoLight => 
            "DorvanexBrandLogoLight.png";

        protected override string BrandLogoCompact => 
            "DorvanexBrandLogoCompact.png";

        protected override string BrandLogoCompactLight => 
            "DorvanexBrandLogoCompactLight.png";
    }
}

using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    /// <summary>
    /// The DalreBex logos. A missing embedded file makes GetImage return null instead of failing.
    /// </summary>
    public class DalreBexImageProvider : BaseImageProvider
    {
        public DalreBexImageProvider() : base()
        {

        }

        protected override string BrandLogo =>
            "DalreBexBrandLogo.png";

        protected override string BrandLogoLight =>
            "DalreBexBrandLogoLight.png";

        protected override string BrandLogoCompact =>
            "DalreBexBrandLogoCompact.png";

        protected override string BrandLogoCompactLight =>
            "DalreBexBrandLogoCompactLight.png";
    }
}

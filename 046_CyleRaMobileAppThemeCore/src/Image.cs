/*
 * Image roles; values start at 1, so 0 names none.
 */
namespace CyleRa.Mobile.AppTheme.Core
{
    public enum Image : int
    {
        [SupportsImageVariants] 
        BrandLogo = 1,

        [SupportsImageVariants]
        BrandLogoCompact
    }
}

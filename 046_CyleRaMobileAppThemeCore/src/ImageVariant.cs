/*
 * Form of an image role; Default is 0 and so is the default.
 */
namespace CyleRa.Mobile.AppTheme.Core
{
    public enum ImageVariant : int
    {
        Default,
        LightContent
    }
}

/*
 * Shade of a colour role; Primary is 0 and so is the default.
 */
namespace CyleRa.Mobile.AppTheme.Core
{
    public enum ColorVariant
    {
        Primary,
        Secondary,
        Tertiary
    }
}

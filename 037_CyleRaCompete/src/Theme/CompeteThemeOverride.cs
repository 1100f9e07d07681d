using CyleRa.Mobile.AppTheme.Themes;

namespace CyleRa.Compete.Theme
{
    /// <summary>
    /// Established the BaseColors
    /// </summary>
    public class CompeteThemeOverride : CyleRaCompeteTheme
    {
        /// <summary>
        /// Only the primary base colour is overridden; everything else comes from
        /// CyleRaCompeteTheme.
        /// </summary>
        protected override uint BaseColorPrimary => 0xff0c2d51;
    }
}

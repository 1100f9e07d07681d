using CyleRa.Mobile.AppTheme.Core;
using CyleRa.Mobile.AppTheme.Themes;
using Xunit;

namespace CyleRa.Tests.AppTheme
{
    [Collection("CompeteLocator")]
    public class ThemeColorTests
    {
        [Fact]
        public void RegisteredThemeGivesBrandAndTextColours()
        {
            Colors.RegisterColorTheme(typeof(CyleRaTheme));

            Assert.Equal(unchecked((int)0xFF002F47), Colors.BrandPrimary.ToArgb());
            Assert.Equal(unchecked((int)0xFF1AAF4B), Colors.BrandSecondary.ToArgb());
            // Text shades are black and white at falling opacity, not the empty colour.
            Assert.Equal(unchecked((int)0xF4000000), Colors.TextDark.ToArgb());
            Assert.Equal(unchecked((int)0xBFFFFFFF), Colors.TextLightSecondary.ToArgb());
            // The active control is the normal control at 80% opacity.
            Assert.Equal((Colors.ControlNormal.ToArgb() & 0xFFFFFF) | unchecked((int)0xCC000000), Colors.ControlActive.ToArgb());
        }
    }
}

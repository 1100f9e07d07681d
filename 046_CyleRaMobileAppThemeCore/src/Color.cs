/*
 * Colour roles that a theme resolves. Values start at 1, so 0 names no role. Marked roles take
 * variants, while the accent has separate dark and light members instead.
 */
namespace CyleRa.Mobile.AppTheme.Core
{
    public enum Color : byte
    {
        [SupportsColorVariants]
        Brand = 1,

        [SupportsColorVariants]
        TextDark,

        [SupportsColorVariants]
        TextLight,

        Accent,
        AccentDark,
        AccentLight,

        [SupportsColorVariants]
        ControlNormal,
        [SupportsColorVariants]
        ControlActive,
        [SupportsColorVariants]
        ControlDisabled,

        [SupportsColorVariants]
        ControlTextNormal,
        [SupportsColorVariants]
        ControlTextDisabled,
    }
}

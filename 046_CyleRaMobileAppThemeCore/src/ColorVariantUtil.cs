/*
 * Helpers for colour variants. One checks an enum member for the variant attribute, and the other
 * maps values outside the defined range, such as (ColorVariant)7, to Primary.
 */
using System;

namespace CyleRa.Mobile.AppTheme.Core
{
    public static class ColorVariantUtil
    {
        public static bool IsVariantColor(this Enum @enum)
        {
            var attribute = @enum.GetAttributeOfType<SupportsColorVariants>();
            return attribute != null;
        }

        public static ColorVariant Sanitize(this ColorVariant @enum)
        {
            if (@enum < ColorVariant.Primary || @enum > ColorVariant.Tertiary)
            {
                @enum = ColorVariant.Primary;
            }

            return @enum;
        }
    }
}

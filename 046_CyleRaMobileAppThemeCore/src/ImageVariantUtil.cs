/*
 * Helpers for image variants. One checks an enum member for the variant attribute, and the other
 * maps values outside the defined range, such as (ImageVariant)5, to Default.
 */
using System;

namespace CyleRa.Mobile.AppTheme.Core
{
    public static class ImageVariantUtil
    {
        public static bool IsVariantImage(this Enum @enum)
        {
            var attribute = @enum.GetAttributeOfType<SupportsImageVariants>();
            return attribute != null;
        }

        public static ImageVariant Sanitize(this ImageVariant @enum)
        {
            if (@enum < ImageVariant.Default || @enum > ImageVariant.LightContent)
            {
                @enum = ImageVariant.Default;
            }

            return @enum;
        }
    }
}

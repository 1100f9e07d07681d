/*
 * Marks image enum fields that offer variants; checked by IsVariantImage.
 */
using System;

namespace CyleRa.Mobile.AppTheme.Core
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SupportsImageVariants : Attribute
    {
    }
}

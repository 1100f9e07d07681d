/*
 * Marks colour enum fields that offer variants; checked by IsVariantColor.
 */
using System;

namespace CyleRa.Mobile.AppTheme.Core
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SupportsColorVariants : Attribute
    {
    }
}

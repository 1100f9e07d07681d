/*
 * Returns the first attribute of type T on the field behind an enum value, or null. An undefined
 * value such as (Color)0 has the name "0", matches no member, and makes the indexing throw.
 */
using System;

namespace CyleRa.Mobile.AppTheme.Core
{
    internal static class EnumAttributeUtil
    {
        public static T GetAttributeOfType<T>(this Enum @enum)
            where T : Attribute
        {
            var type = @enum.GetType();
            var memInfo = type.GetMember(@enum.ToString());
            var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
            return (attributes.Length > 0) ? (T)attributes[0] : null;
        }
    }
}

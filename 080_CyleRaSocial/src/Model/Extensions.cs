using System;
using System.Globalization;

namespace Cylera.Social.Model
{
    public static class Extensions
    {
        #region wcf date manipulation
        /// <summary>
        /// Returns the Microsoft JSON date form, e.g. /Date(1500000000000)/, with the quotes and
        /// the escaped slashes removed.
        /// </summary>
        public static string ToWCFJsonDate(this DateTime dt)
        {
            var settings = new Newtonsoft.Json.JsonSerializerSettings {
               DateFormatHandling = Newtonsoft.Json.DateFormatHandling.MicrosoftDateFormat,
            };
            string jsonText = Newtonsoft.Json.JsonConvert.SerializeObject(dt, settings);

            // Turns the JSON-escaped slashes back into plain ones before the quotes are stripped.
            jsonText = System.Text.RegularExpressions.Regex.Unescape(jsonText);
            return jsonText.Replace("\"", "");
        }
        
        public static DateTime FromWCFJsonDate(this string input)
        {
            var settings = new Newtonsoft.Json.JsonSerializerSettings {
               DateFormatHandling = Newtonsoft.Json.DateFormatHandling.MicrosoftDateFormat,
            };
            // Adds back the quotes and escaped slashes that ToWCFJsonDate removed so Json.NET can
            // parse it; a null input throws here.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DateTime>(input.Replace("/Date(", "\"\\/Date(").Replace(")/",")\\/\""), settings);
        }
        #endregion
        
        #region enum extensions
        /// <summary>
        ///     A generic extension method that aids in reflecting 
        ///     and retrieving any attribute that is attached to an enum
        /// </summary>
        /// <typeparam name="T">Any enum type, ex.: any enum defined type, int32, .. etc.</typeparam>
        /// <param name="enumValue">A value of the enum, from which sender object was sent</param>
        /// <returns>The desired attribute of a specific enum</returns>
        public static string GetDescription<T>(this T enumValue) where T: IConvertible
        {
            // Stays null for values that are not enums, for undefined values, and for members
            // without a Description attribute.
            string description = null;
            // Check type to make sure it's enum
            if (enumValue is Enum)
            {
                var type = enumValue.GetType();
                var values = Enum.GetValues(type);
                // The values are cast to int, so an enum whose underlying type cannot be unboxed
                // as int, such as PlayStyle.Option, throws here.
                foreach (int val in values)
                {
                    if (val == System.Convert.ToInt32(enumValue, CultureInfo.InvariantCulture))
                    {
                        // For flag combinations that are not a single member, no value matches, so
                        // null is returned.
                        var memInfo = type.GetMember(type.GetEnumName(val));
                        var descriptionAttributes = memInfo[0].GetCustomAttributes(
                            typeof(System.ComponentModel.DescriptionAttribute),
                            false);
                        if (descriptionAttributes.Length > 0)
                        {
                            description = ((System.ComponentModel.DescriptionAttribute)descriptionAttributes[0]).Description;
                        }
                        break;
                    }
                }
            }
            return description;
        }
        #endregion
    }
}

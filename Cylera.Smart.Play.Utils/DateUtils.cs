using System;

namespace Cylera.Smart.Play.Utils
{
    public static class DateUtils
    {
        /// <summary>
        /// Follows the day label, e.g. "Today" + ", Dec 13, 10:30 AM".
        /// </summary>
        public const string DateTimeFormatTemplate = ", MMM d, h:mm tt";

        /// <summary>
        /// "Today", "Yesterday" or "Tomorrow" for those days, else the name of the weekday.
        /// </summary>
        public static string GetDateString(DateTime inputDate)
        {
            var daysDifference = (DateTime.Today - inputDate.Date).TotalDays;

            if (daysDifference == 0)
            {
                return "Today";
            }
            else if (daysDifference == 1)
            {
                return "Yesterday";
            }
            else if (daysDifference == -1)
            {
                return "Tomorrow";
            }

            return inputDate.ToString("dddd");
        }

        /// <summary>
        /// The Microsoft JSON date form the order API reads, e.g. /Date(1500000000000)/.
        /// </summary>
        public static string ToWCFJsonDate(DateTime dt)
        {
            var settings = new Newtonsoft.Json.JsonSerializerSettings
            {
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.MicrosoftDateFormat,
            };
            string jsonText = Newtonsoft.Json.JsonConvert.SerializeObject(dt, settings);
            jsonText = System.Text.RegularExpressions.Regex.Unescape(jsonText);
            return jsonText.Replace("\"", "");
        }
    }
}

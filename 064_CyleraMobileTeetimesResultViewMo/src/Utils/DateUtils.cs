/*
 * Date-to-text helpers for the results screens. One gives a day label relative to the calendar,
 * and the other a relative time from MomentSharp that comes back as an empty string if it fails.
 */
using System;
using MomentSharp;

namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    public static class DateUtils
    {
        /// <summary>
        /// Today and Tomorrow are found by calendar date; ignoreTodayTomorrow drops the date suffix
        /// just for those two.
        /// </summary>
        public static string FormatSearchActiveDate(DateTime datetime, bool allCaps = true, bool longDayName = false, bool ignoreTodayTomorrow = false)
        {
            var now = DateTime.Now;
            string day;
            bool moreDay = false;
            if (datetime.Date == now.Date)
            {
                day = "Today";
            }
            else if (datetime.Date == now.Date.AddDays(1))
            {
                day = "Tomorrow";
            }
            else
            {
                // The weekday name, like the month in the suffix below, follows the current
                // culture's format.
                if (longDayName)
                {
                    day = $"{datetime:dddd}";
                }
                else
                {
                    day = $"{datetime:ddd}";
                }
                moreDay = true;
            }
                        
            var result = (ignoreTodayTomorrow && !moreDay) ? day ?? "" : $"{day}, {datetime:MMM d}";
            // Upper-casing is the default, so callers get "TODAY" unless they pass allCaps false.
            if (allCaps)
                return result.ToUpper();
            return result;
        }

        /// <summary>
        /// Any failure returns an empty string. It is logged only when LogException is set: first
        /// as a new exception carrying the Unix timestamp, or the original exception if building
        /// that message throws.
        /// </summary>
        public static string FormatDateMoment(DateTime datetime)
        {
            try
            {
                return Display.FromNow(new Moment(false), new DateTimeOffset(datetime), false, true);
            }
            catch (Exception ex)
            {
                if (TeeTimeResultExceptionUtil.LogException != null)
                {
                    try
                    {
                        TeeTimeResultExceptionUtil.LogException(new Exception($@"Moment from now error {Display.UnixTimeStamp(datetime, "UTC")}"));
                    }
                    catch
                    {
                        TeeTimeResultExceptionUtil.LogException(ex);
                    }
                }                
                return "";
            }
        }
    }
}

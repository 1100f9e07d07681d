/*
 * Derives every display string from the single Date value.
 */
using System;
using Cylera.Smart.Play.Utils;

namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInReservationItem : IPayCheckInItem
    {
        public DateTime Date { get; set; }

        public string DayOfTheWeekName => DateUtils.GetDateString(Date);

        /// <summary>
        /// Full month name, two-digit day, a comma with no following space, then four-digit year.
        /// </summary>
        public string DateFormatted => $"{Date:MMMM dd,yyyy}";

        public string TimeFormatted => $"{Date:h:mm tt}";
    }
}

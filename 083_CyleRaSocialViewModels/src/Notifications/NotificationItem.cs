/*
 * Base for notification rows, supplying the relative-time formatter that subclasses use for
 * timestamps.
 */
using System;

namespace CyleRa.Social.ViewModels.Notifications
{
	public class NotificationItem
	{
		/// <summary>
		/// Checks whole days first, then the hour and minute components: 1 day 5 h gives
		/// "Yesterday", 30 days gives "30d", 3 h 20 min gives "3h", while 5 min or less and future
		/// times give "Now".
		/// </summary>
		protected virtual string FormatTime(DateTimeOffset dateTimeOffset)
        {
            var timeDifference = (DateTimeOffset.Now - dateTimeOffset);

            if (timeDifference.Days == 1)
            {
                return "Yesterday";
            }
            
            if (timeDifference.Days > 1)
            {
                return $"{timeDifference.Days}d";
            }

            if (timeDifference.Hours > 0)
            {
                return $"{timeDifference.Hours}h";
            }

            if (timeDifference.Minutes > 5)
            {
                return $"{timeDifference.Minutes} min";
            }
            
            return "Now";
        }
	}
}

/*
 * Holds an optional date range for search and renders it as a short label. A missing bound is
 * treated as open, and dates are compared by calendar day with the local current date.
 */
using System;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
	public class SearchDateRangeFilterItem : BaseSearchFilterItem
	{
		public DateTime? From { get; set; }

		public DateTime? Until { get; set; }

		public override string ToString()
		{
			if (From == null && Until == null)
				return "ANY DATE";

			if (From == null && Until != null)
			{
				if (Until.Value.Date == DateTime.Now.Date)
					return "Until Today";
				else
					return string.Format("Until {0:MMM dd}", Until);
			}

			if (From != null && Until == null)
			{
				if (From.Value.Date == DateTime.Now.Date)
					return "From Today";
				else
					return string.Format("From {0:MMM dd}", From);
			}

			// If both bounds fall on the same day, the label is a single date, or "Today".
			if(From.Value.Date == Until.Value.Date)
			{
				if (From.Value.Date == DateTime.Now.Date)
					return "Today";
				else
					return string.Format("{0:MMM dd}", From);
			}

			// For 3 Mar to 9 Mar, this gives "Mar 03 - Mar 09".
			return string.Format("{0:MMM dd} - {1:MMM dd}", From, Until);
		}
	}
}

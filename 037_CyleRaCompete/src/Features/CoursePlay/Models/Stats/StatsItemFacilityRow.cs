/*
 * A stats list item that pairs its title with a date, both fixed at construction.
 */
using System;

namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
	public class StatsItemFacilityRow : StatsItemBase
	{
		public DateTime Date { get; protected set; }

		public StatsItemFacilityRow(String title, DateTime date) : base(title)
		{
			this.Date = date;
		}
	}
}

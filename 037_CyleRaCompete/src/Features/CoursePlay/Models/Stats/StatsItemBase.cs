/*
 * Base type for the stats list items, holding a title fixed at construction.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
	public class StatsItemBase : ViewItem
	{
		public String Title { get; protected set; }

		public StatsItemBase(String title)
		{
			this.Title = title;
		}
	}
}

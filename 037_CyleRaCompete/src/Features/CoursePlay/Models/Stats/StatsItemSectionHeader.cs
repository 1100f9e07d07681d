/*
 * Section heading item in the stats list, optionally carrying an action label and a callback.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
	public class StatsItemSectionHeader : StatsItemBase
	{
		public String ActionTitle { get; protected set; }

		public bool IsActionButtonActive { get => this.Click != null; }

		public StatsItemSectionHeader(String title, String actionTitle = null, Action action = null) : base(title)
		{
			// Supplying an action makes the header clickable and its action button active;
			// omitting it leaves both off.
			this.Click = action;
			this.Clickable = action != null;
			this.ActionTitle = actionTitle;
		}
	}
}

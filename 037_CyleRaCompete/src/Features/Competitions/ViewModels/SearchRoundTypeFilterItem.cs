/*
 * Holds the round-type choices offered in search and the selected one.
 */
using System.Collections.Generic;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
	public class SearchRoundTypeFilterItem : BaseSearchFilterItem
	{
		public List<RoundTypeFilter> RoundTypes { get; set; }

		public RoundTypeFilter RoundTypeFilterSelected { get; set; }

		public override string ToString()
		{
			// "ANY TYPE" is also returned when a selection exists but its Title is null.
			return RoundTypeFilterSelected?.Title ?? "ANY TYPE";
		}
	}

	public class RoundTypeFilter
	{
		public string Title { get; set; }

		public GameFormat? SearchParam { get; set; }
	}
}

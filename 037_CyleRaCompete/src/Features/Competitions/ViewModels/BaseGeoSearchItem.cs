/*
 * Defines the rows a geo search list can show: an empty-result message, a load-more marker and a
 * competition entry, which share an empty base type so one list can mix them.
 */
using System;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
	public class BaseGeoSearchItem
	{
	}

	public class LoadMoreGeoSearchItem : BaseGeoSearchItem { }

	public class GeoSearchEmptyItem : BaseGeoSearchItem
	{
		public string Title { get; set; }

		public string Description { get; set; }
	}

	public class GeoSearchCompItem : BaseGeoSearchItem
	{
		public string CompetitionImageUrl { get; set; }

		public string CompetitionName { get; set; }

		public string CourseName { get; set; }

		public string Address { get; set; }

		public string StartDate { get; set; }

		public string EntryFee { get; set; }

		/// <summary>
		/// The entry holds only display strings, so choosing it is handled through this callback.
		/// </summary>
		public Action SelectCompetitionAction { get; set; }
	}
}

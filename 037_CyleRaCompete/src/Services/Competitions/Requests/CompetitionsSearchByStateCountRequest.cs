using System;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.Competitions.Requests
{
    /// <summary>
    /// Search for competitions around the device's location within its state and country. It is
    /// posted as the body; a Radius of 0 widens the search to the whole state.
    /// </summary>
    public class CompetitionsSearchByStateCountRequest
    {
        public int Page { get; set; }

        public int RecordsPerPage { get; set; }

        public LocationData Location { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int Radius { get; set; }

        public GameFormat? GameFormat { get; set; }

        public int StrokesFrom { get; set; }

        public int StrokesTo { get; set; }

        public string OrderBy { get; set; }

        public bool SortAscending { get; set; }

        public string Username { get; set; }
    }
}

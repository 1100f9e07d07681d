/*
 * Search parameters extended with a location name to search by.
 */
using CyleRa.Compete.Services.GraphApi.Models;

namespace CyleRa.Compete.Services.Competitions.Models
{
    public class NamedCompetitionSearch : SearchQuery
    {
        public string LocationName { get; set; }
    }
}

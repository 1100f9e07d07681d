/*
 * Competition search around a geographic point. It takes paging and sort settings, a required
 * point, distance and distance unit, then optional filters on type, formats, fee, payment, host
 * country, teams, start dates, holes, rounds, spare capacity and status, plus two exclusion flags.
 * Nullable and array filters deserialize as null when a caller leaves them out.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Generic;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class SearchCompetitionsByGeoLocationRequest
    {
        [DataMember]
        public PagingParameter Paging { get; set; }

        /// <summary>
        /// Sort is a list, so several sort parameters can be sent in order.
        /// </summary>
        [DataMember]
        public List<SortParameter> Sort { get; set; }


        [DataMember]
        [Required]
        public GeoCoordinate GeoCoordinate { get; set; }

        [DataMember]
        [Required]
        public float Distance { get; set; }

        [DataMember]
        [Required]
        public DistanceUnit DistanceUnit { get; set; }


        [DataMember]
        public CompetitionType? CompetitionType { get; set; }

        [DataMember]
        public GameFormat[] GameFormats { get; set; }

        [DataMember]
        public bool? NetScoring { get; set; }

        /// <summary>
        /// ValueRange has a nullable type argument here and for holes and rounds, so either bound
        /// can be sent as null.
        /// </summary>
        [DataMember]
        public ValueRange<decimal?> EntryFee { get; set; }

        [DataMember]
        public PaymentType[] PaymentTypes { get; set; }

        [DataMember]
        public string HostCountry { get; set; }

        [DataMember]
        public TeamFormat[] TeamFormats { get; set; }

        [DataMember]
        public DateRange CompetitionStartDateRange { get; set; }

        [DataMember]
        public ValueRange<short?> NumberOfHoles { get; set; }

        [DataMember]
        public ValueRange<byte?> NumberOfRounds { get; set; }

        [DataMember]
        public short? MinimumAvailableCapacity { get; set; }

        [DataMember]
        public CompetitionStatus[] CompetitionStatuses { get; set; }

        /// <summary>
        /// Both exclusion flags are plain bools, so leaving them out sends false.
        /// </summary>
        [DataMember]
        public bool ExcludeJoinedCompetitions { get; set; }

        [DataMember]
        public bool ExcludeCreatedCompetitions { get; set; }
    }
}

/*
 * Optional date bounds for a search: either end may be null, and only the end is named as UTC.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    [DataContract]
    public class DateRange
    {
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDateUtc { get; set; }
    }
}

/*
 * Carries one page of results together with its paging counts, serialized under names equal to the
 * property names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    /// <summary>
    /// Nothing is computed or checked here: Page, TotalPages and TotalRecords are whatever the data
    /// carried, and Items may hold any number of entries regardless of RecordsPerPage.
    /// </summary>
    [DataContract]
    public class PaginationWrapper<T>
    {
        [DataMember(Name = "Page")]
        public int Page { get; set; }

        [DataMember(Name = "RecordsPerPage")]
        public int RecordsPerPage { get; set; }

        [DataMember(Name = "TotalPages")]
        public int TotalPages { get; set; }

        [DataMember(Name = "TotalRecords")]
        public int TotalRecords { get; set; }

        [DataMember(Name = "Items")]
        public IList<T> Items { get; set; }
    }
}

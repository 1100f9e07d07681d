/*
 * Carries one page of items of any type, its paging position and the overall page and record
 * totals; each DataMember name gives the key the property is serialized under.
 */
namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Common
{
    using System.Runtime.Serialization;

    public class PagedItems<T>
    {
        [DataMember(Name = "items")]
        public System.Collections.Generic.IEnumerable<T> Items { get; set; }

        [DataMember(Name = "paging")]
        public Pagination Pagination { get; set; }

        [DataMember(Name = "totalPages")]
        public int TotalPages { get; set; }

        [DataMember(Name = "totalRecords")]
        public int TotalRecords { get; set; }
    }

    public class Pagination
    {
        [DataMember(Name = "Offset")]
        public int Offset { get; set; }

        /// <summary>
        /// Serialized under the key "page", not the property's own name.
        /// </summary>
        [DataMember(Name = "page")]
        public int CurrentPage { get; set; }

        [DataMember(Name = "recordsPerPage")]
        public int RecordsPerPage { get; set; }
    }
}

using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay
{
    /// <summary>
    /// One page of a list resource: the items and the total count on the server.
    /// </summary>
    [DataContract]
    public class PagedList<T>
    {
        [DataMember(Name = "data")]
        public IList<T> Data { get; set; } = new List<T>();

        [DataMember(Name = "total")]
        public int Total { get; set; }
    }
}

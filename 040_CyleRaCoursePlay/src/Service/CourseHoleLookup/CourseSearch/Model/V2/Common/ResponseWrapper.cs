/*
 * Pairs a call's outcome metadata with one page of typed items read from the "data" key.
 */
namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Common
{
    using System.Runtime.Serialization;

    public class ResponseWrapper<T>
    {
        [DataMember(Name = "resultMetadata")]
        public ResponseResult ResultMetadata { get; set; }

        [DataMember(Name = "data")]
        public PagedItems<T> Data { get; set; }
    }
}

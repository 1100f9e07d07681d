/*
 * Generic data contract pairing a result of any type T with its distance, expressed as a Length
 * value.
 */
using System.Runtime.Serialization;
using Golf.Helpers.UnitsOfMeasure;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Generic
{
    [DataContract]
    public class DistanceSearchResultEntry<T>
    {
        [DataMember]
        public Length Distance { get; set; }
        [DataMember]
        public T Result { get; set; }
    }
}

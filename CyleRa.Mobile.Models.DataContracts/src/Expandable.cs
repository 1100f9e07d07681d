using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class Expandable<T>
    {
        [DataMember]
        public T Value { get; set; }
    }
}

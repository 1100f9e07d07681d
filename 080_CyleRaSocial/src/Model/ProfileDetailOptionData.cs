/*
 * Wraps one value of any type with exception and privacy flags for a profile detail.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
	public class ProfileDetailOptionData<T>
	{
        [DataMember]
        public T Data { get; set;}
        [DataMember]
        public bool IsException {get; set;}
        [DataMember]
        public bool IsPrivate {get; set;}        
	}
}

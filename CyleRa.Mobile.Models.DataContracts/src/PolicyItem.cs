using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// One titled policy of a tee time (notes, cancellation, tee-time policy...).
    /// </summary>
    [DataContract]
    public class PolicyItem
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Details { get; set; }
    }
}

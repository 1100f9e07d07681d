using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The error body an API answers a failed call with.
    /// </summary>
    [DataContract]
    public class FaultContract
    {
        [DataMember]
        public string Message { get; set; }
    }
}

using System.Runtime.Serialization;
using CyleRa.Mobile.Models.WebFaults;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The body of an API error: its code and the server's message.
    /// </summary>
    [DataContract]
    public class FaultContract
    {
        [DataMember]
        public ErrorCode ErrorCode { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}

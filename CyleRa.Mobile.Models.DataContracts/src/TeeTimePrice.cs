using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class TeeTimePrice
    {
        [DataMember]
        public Money GreensFees { get; set; }
    }
}

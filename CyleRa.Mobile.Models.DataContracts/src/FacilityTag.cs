using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class FacilityTag
    {
        [DataMember]
        public string FacilityTagCode { get; set; }
    }
}

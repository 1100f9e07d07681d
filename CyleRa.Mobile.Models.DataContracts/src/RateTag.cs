using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class RateTag
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Title { get; set; }
    }
}

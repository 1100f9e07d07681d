using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    [DataContract]
    public class Fee
    {
        [DataMember]
        public Money Amount { get; set; }
    }
}

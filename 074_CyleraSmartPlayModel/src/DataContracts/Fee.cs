using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    [DataContract]
    public class Fee
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Money Amount { get; set; }
    }
}

using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// The amount charged to one payment of a purchase.
    /// </summary>
    [DataContract]
    public class Amount
    {
        [DataMember]
        public string CurrencyCode { get; set; }

        [DataMember]
        public float Value { get; set; }
    }
}

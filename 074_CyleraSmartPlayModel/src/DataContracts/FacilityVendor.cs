using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// A vendor (food and beverage operator) attached to a facility.
    /// </summary>
    [DataContract]
    public class FacilityVendor
    {
        [DataMember]
        public string VendorId { get; set; }
    }
}

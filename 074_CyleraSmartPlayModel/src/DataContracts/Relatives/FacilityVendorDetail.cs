using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Smart.Play.Model.DataContracts;

namespace Cylera.Smart.Play.Model.DataContracts.Relatives
{
    [DataContract]
    public class FacilityVendorDetail : FacilityDetail
    {
        /// <summary>
        /// Omitted from output when null, so a facility without expanded vendors serializes like a
        /// plain FacilityDetail.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Expandable<FacilityVendorExpandValue> FacilityVendors { get; set; }

        /// <summary>
        /// Menus already held for this facility; when present they are used instead of asking the
        /// menu API.
        /// </summary>
        [IgnoreDataMember]
        public IList<Menu> CachedMenu { get; set; }
    }

    [DataContract]
    public class FacilityVendorExpandValue
    {
        /// <summary>
        /// Vendors attached to the facility when the expansion is present; may be null.
        /// </summary>
        [DataMember(Name = "Vendors")]
        public IList<FacilityVendor> Vendors { get; set; }
    }
}

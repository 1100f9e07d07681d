using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    [DataContract]
    public class ProductLinesRequest
    {
        [DataMember]
        public long FacilityId { get; set; }

        [DataMember]
        public bool IncludeOutOfStock { get; set; }

        [DataMember]
        public List<int> ProductLineIDs { get; set; }
    }
}

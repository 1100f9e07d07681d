using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// The product lines (extra products offered at check-in) of a facility, by category.
    /// </summary>
    [DataContract]
    public class ProductLinesResponse
    {
        [DataMember]
        public IList<ProductLinesCategory> Categories { get; set; }
    }
}

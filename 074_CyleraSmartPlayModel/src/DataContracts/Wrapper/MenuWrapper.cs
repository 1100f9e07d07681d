/*
 * Serializable envelope that holds a list of Menu objects under the Menus key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts.Wrapper
{
    [DataContract]
    public class MenuWrapper
    {
        [DataMember]
        public IList<Menu> Menus { get; set; }
    }
}

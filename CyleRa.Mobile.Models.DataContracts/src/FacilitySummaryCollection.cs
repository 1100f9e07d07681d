using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A page of facility summaries returned by a facility-summary search.
    /// </summary>
    [DataContract]
    public class FacilitySummaryCollection
    {
        [DataMember]
        public IList<FacilitySummaryListItem> Items { get; set; }

        [DataMember]
        public int ResultCount { get; set; }
    }
}

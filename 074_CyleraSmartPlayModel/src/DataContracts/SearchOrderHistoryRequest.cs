using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// Orders placed between two times, optionally only those in the given order statuses. With
    /// GreenFeeInOrder, orders that hold a green fee are included.
    /// </summary>
    [DataContract]
    public class SearchOrderHistoryRequest
    {
        public SearchOrderHistoryRequest(GreenFeeOrderState greenFeeOrderState, DateTime? startDate, DateTime? endDate, int[] statusIds = null)
        {
            IncludeGreenFeeOrders = greenFeeOrderState == GreenFeeOrderState.GreenFeeInOrder;
            StartDate = startDate;
            EndDate = endDate;
            StatusIDs = statusIds;
        }

        [DataMember]
        public bool IncludeGreenFeeOrders { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public IList<int> StatusIDs { get; set; }
    }
}

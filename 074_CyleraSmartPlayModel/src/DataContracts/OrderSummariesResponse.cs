using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// Wraps the bare order list the order history calls answer with.
    /// </summary>
    [DataContract]
    public class OrderSummariesResponse
    {
        [DataMember]
        public IList<OrderListResponse> ResponseOrderList { get; set; }
    }
}

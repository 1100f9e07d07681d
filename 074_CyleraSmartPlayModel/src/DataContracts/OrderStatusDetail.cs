using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// The order API's status of an order; Id 2 is a closed (past) order.
    /// </summary>
    [DataContract]
    public class OrderStatusDetail
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}

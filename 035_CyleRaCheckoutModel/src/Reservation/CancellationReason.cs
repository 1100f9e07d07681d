/*
 * Data contract pairing a cancellation reason id with its description text, both serialized under
 * their property names.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class CancellationReason
    {
        #region Data Members

        [DataMember(Name = nameof(CancellationReasonId))]
        public int CancellationReasonId { get; set; }

        [DataMember]
        public string Description { get; set; }

        #endregion
    }
}

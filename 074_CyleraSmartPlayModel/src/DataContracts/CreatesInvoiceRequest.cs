using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    [DataContract]
    public class CreatesInvoiceRequest
    {
        [DataMember]
        public long FacilityId { get; set; }

        [DataMember]
        public int NumberOfGuests { get; set; }

        [DataMember]
        public string TrackingCode { get; set; }

        [DataMember]
        public int FeatureType { get; set; }

        /// <summary>
        /// The reservation an invoice belongs to, for pay and check-in.
        /// </summary>
        [DataMember]
        public string ReferenceId { get; set; }

        [DataMember]
        public IList<InvoiceRequestItem> Items { get; set; }
    }
}

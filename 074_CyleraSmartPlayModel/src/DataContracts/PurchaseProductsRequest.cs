using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// Pays an invoice. OrderDate is in the Microsoft JSON date form.
    /// </summary>
    [DataContract]
    public class PurchaseProductsRequest
    {
        [DataMember]
        public string InvoiceId { get; set; }

        [DataMember]
        public long FacilityId { get; set; }

        [DataMember]
        public string OrderDate { get; set; }

        [DataMember]
        public IList<Payment> Payments { get; set; }

        [DataMember]
        public double? Latitude { get; set; }

        [DataMember]
        public double? Longitude { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Phone { get; set; }
    }
}

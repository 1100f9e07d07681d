using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// One line asked for on an invoice: the product variant id, its kind and how many.
    /// </summary>
    [DataContract]
    public class InvoiceRequestItem
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public int ProductType { get; set; }

        [DataMember]
        public int Quantity { get; set; }
    }

    /// <summary>
    /// The green fee line of a pay-and-check-in invoice: the reservation id and the slots paid for.
    /// </summary>
    [DataContract]
    public class InvoiceRequestPayAndCheckInItem : InvoiceRequestItem
    {
        [DataMember]
        public IList<string> SlotNumbers { get; set; }
    }
}

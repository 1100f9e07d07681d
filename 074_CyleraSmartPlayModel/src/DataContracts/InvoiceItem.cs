using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// One unit on an invoice or order: its own line id and the product variant it is.
    /// </summary>
    [DataContract]
    public class InvoiceItem
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string VariantId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// The unit price.
        /// </summary>
        [DataMember]
        public Money ProductPrice { get; set; }

        [DataMember]
        public int Quantity { get; set; }
    }
}

/*
 * Defines serializable amount types and the invoice requests that add or remove products on an
 * order. Both request kinds inherit the order reference and the facility id from
 * ProductsInvoiceRequest. The update request adds full item entries, while the remove request adds
 * plain strings naming the order items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// The contract names, Totalpayment here and Totaltaxes below, differ in casing from the class
    /// names, and serializers use the contract names.
    /// </summary>
    [DataContract(Name = "Totalpayment")]
    public class TotalPayment
    {
        [DataMember] public string CurrencyCode { get; set; }
        [DataMember] public float Value { get; set; }
    }

    [DataContract(Name = "Totaltaxes")]
    public class TotalTaxes
    {
        [DataMember] public string CurrencyCode { get; set; }
        [DataMember] public float Value { get; set; }
    }

    [DataContract]
    public class Taxes
    {
        [DataMember]
        public string CurrencyCode { get; set; }

        [DataMember]
        public float Value { get; set; }
    }

    [DataContract]
    public class ProductsInvoiceRequest
    {
        /// <summary>
        /// Sent as OrderReferenceId, though the property is named OrderId.
        /// </summary>
        [DataMember(Name = "OrderReferenceId")]
        public string OrderId { get; set; }

        [DataMember] public long FacilityId { get; set; }
    }

    [DataContract]
    public class UpdateProductsInvoiceRequest : ProductsInvoiceRequest
    {
        [DataMember] public IList<InvoiceRequestItem> Items { get; set; }
    }

    [DataContract]
    public class RemoveProductsInvoiceRequest : ProductsInvoiceRequest
    {
        [DataMember(Name = "OrderItems")] public IList<string> Items { get; set; }
    }
}

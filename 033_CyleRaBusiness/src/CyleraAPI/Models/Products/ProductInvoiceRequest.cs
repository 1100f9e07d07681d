/*
 * Groups the buyer's contact fields, the target facility, the guest count and the ProductItem
 * lines. FeatureType is the only nullable number, so it alone can be left unset, and the reference
 * id and tracking code ride along as strings.
 */
using System.Collections.Generic;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents a request to create a product invoice.
    /// </summary>
    public class ProductInvoiceRequest
    {
        public string Email { get; set; }
        public int FacilityId { get; set; }
        public int? FeatureType { get; set; }
        public string FirstName { get; set; }
        public IEnumerable<ProductItem> Items { get; set; }
        public string LastName { get; set; }
        public int NumberOfGuests { get; set; }
        public string Phone { get; set; }
        public string ReferenceId { get; set; }
        public string TrackingCode { get; set; }
    }
}

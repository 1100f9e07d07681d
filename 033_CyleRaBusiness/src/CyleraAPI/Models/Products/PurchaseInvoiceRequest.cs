using System.Collections.Generic;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the purchase invoice request.
    /// </summary>
    public class PurchaseInvoiceRequest
    {
        /// <summary>
        /// Gets or sets the email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the facility identifier
        /// </summary>
        public int? FacilityId { get; set; }

        /// <summary>
        /// Gets or sets the feature type
        /// </summary>
        public int? FeatureType { get; set; }

        /// <summary>
        /// Gets or sets the first name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the invoice identifier
        /// </summary>
        public int InvoiceId { get; set; }

        /// <summary>
        /// Gets or sets the invoice reference identifier
        /// </summary>
        public string InvoiceReferenceId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether finalize order is
        /// </summary>
        public bool IsFinalizeOrder { get; set; }

        /// <summary>
        /// Gets or sets the last name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the latitude
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// Gets or sets the location
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the longitude
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// Gets or sets the notes
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Gets or sets the order date
        /// </summary>
        public string OrderDate { get; set; }

        /// <summary>
        /// Gets or sets the payments, <see cref="InvoicePayment" />
        /// </summary>
        public IEnumerable<InvoicePayment> Payments { get; set; }

        /// <summary>
        /// Gets or sets the phone
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the reference identifier
        /// </summary>
        public string ReferenceId { get; set; }

        /// <summary>
        /// Gets or sets the reservation detail, <see cref="ReservationDetail" />
        /// </summary>
        public ReservationDetail ReservationDetail { get; set; }
    }
}

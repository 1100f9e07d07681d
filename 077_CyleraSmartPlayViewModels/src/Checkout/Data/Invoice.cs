/*
 * Groups the money totals and contact numbers for a checkout invoice, together with lists of
 * product lines and fee lines.
 */
using System.Collections.Generic;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.ViewModels.Products.Data;

namespace Cylera.Smart.Play.ViewModels.Checkout.Data
{
    public class Invoice
    {
        /// <summary>
        /// These two list fields are not set by the constructor and stay null until the caller
        /// assigns them.
        /// </summary>
        public IList<BaseProductItem> InvoiceItemList;
        public IList<TotalInfoItem> FeeItemList;
        public Money GrandTotal { get; set; }
        public Money SubTotal { get; set; }
        public Money Taxes { get; set; }
        public Money OtherFees { get; set; }
        public string FacilityPhoneNumber { get; set; }
        public string CustomerPhoneNumber { get; set; }

        /// <summary>
        /// Stores the four Money totals as given. The order of the two phone-number parameters
        /// differs from the property order, so callers must pass the customer number first.
        /// </summary>
        public Invoice(Money grandTotal, Money subTotal, Money taxes, Money otherFees, string customerPhoneNumber, string facilityPhoneNumber)
        {
            GrandTotal = grandTotal;
            SubTotal = subTotal;
            Taxes = taxes;
            OtherFees = otherFees;
            CustomerPhoneNumber = customerPhoneNumber;
            FacilityPhoneNumber = facilityPhoneNumber;
        }
    }
}

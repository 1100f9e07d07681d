using CyleRa.Mobile.Models.DataContracts;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    /// <summary>
    /// Item cost class used to store various costs to items / products such as GreenFees, greenfee Tax, bookings fees, entitlment fees
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    [DataContract]
    public class ItemPrice
    {
        //The amount discounted for greenfees, green fees tax, and booking fees
        [DataMember]
        public decimal Discount { get; set; }

        /// <summary>
        /// Price before discount. Total is taken as sent and is not recomputed from these parts.
        /// </summary>
        [DataMember]
        public decimal Original { get; set; }

        /// <summary>
        /// Sales tax amount
        /// </summary>
        [DataMember]
        public decimal SalesTax { get; set; }

        [DataMember]
        public decimal SubTotal { get; set; }

        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public string DisplayText { get; set; }

        [DataMember]
        public bool IsTaxIncluded { get; set; }

        [DataMember]
        public string Key { get; set; }

        /// <summary>
        /// Not a data member itself. It is serialized as the int in TypeInt, under the JSON name
        /// "Type".
        /// </summary>
        public InvoiceFeeType Type { get; set; }

        /// <summary>
        /// Type (Fee category) to determine sorting The Type of cost | for GreenFees 0 | for BookingFee 1 | for TeeTimeEntitlement 2 | for CartFee 3 | for CartEntitlement 4 See InvoiceFeeType enum for list of all types
        /// </summary>
        [DataMember(Name = "Type")]
        private int TypeInt
        {
            // The cast to int keeps the wire value numeric. An int with no defined enum member
            // still round-trips unchanged.
            get { return (int)Type; }
            set { Type = (InvoiceFeeType)value; }
        }

        /// <summary>
        /// The -3 and -5 widths pad each value with spaces for aligned debugger output; longer
        /// values are not cut.
        /// </summary>
        public override string ToString() =>
            $"ItemPrice -> Discount: {this.Discount,-3} " +
            $"| Original: {this.Original,-3} " +
            $"| SalesTax: {this.SalesTax,-3} " +
            $"| SubTotal: {this.SubTotal,-3} " +
            $"| Total: {this.Total,-3} " +
            $"| IsTaxIncluded: {this.IsTaxIncluded,-3} " +
            $"| Key: {this.Key,-5} " +
            $"| Type: {this.Type,-5} " +
            $"| DisplayText: {this.DisplayText ?? null}";

        /// <summary>
        /// Private property that the DebuggerDisplay attribute reads.
        /// </summary>
        private string DebuggerDisplay => this.ToString();
    }
}

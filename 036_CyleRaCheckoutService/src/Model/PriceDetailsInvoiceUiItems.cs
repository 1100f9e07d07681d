/*
 * Describes rows for the price details invoice: each row has label and price strings plus flags
 * for its role and layout. SideCartWebRequest describes a web request by its URL, method, headers
 * and body.
 */
using CyleRa.Checkout.Model;
using System;

namespace CyleRa.Checkout.Service.Model
{
    public class PriceDetailsInvoiceUiItems
    {
        public string Label { get; set; }
        public string Price { get; set; }
        /// <summary>
        /// A flag only; Price stays a preformatted string and is never parsed here.
        /// </summary>
        public bool IsNegitive { get; set; }
        public bool DontFormatFontSize { get; set; }
        public bool IsTitle { get; set; }
        public bool IsCollapsableCell { get; set; }
        public bool ShowDividingLine { get; set; }
        public bool IsFirstItem { get; set; }
        public bool IsPriceDisclaimer { get; set; }
        public bool IsLastItem { get; set; }
        /// <summary>
        /// Optional charity model attached to a row.
        /// </summary>
        public Charity Charity { get; set; }
        public Action OnPriceDetailsExpanded { get; set; }
    }
    public class SideCartWebRequest
    {
        public string WebUrl { get; set; }
        public string Method { get; set; }
        public System.Collections.Generic.Dictionary<string, string> Headers { get; set; }
        public string Body { get; set; }
        public Action SideCartShowing { get; set; }
    }
}

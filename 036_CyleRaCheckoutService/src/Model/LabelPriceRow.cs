using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Service.Model
{
    /// <summary>
    /// Takes one invoice row as CheckoutUiUtil and DetailInvoiceUiUtil write it to a label/price
    /// view, and hands it on as a price details item.
    /// </summary>
    public class LabelPriceRow : ILabelPriceView
    {
        public string SectionTitle { get; set; }
        public bool TopSeparatorVisible { get; set; }
        public bool BottomSeparatorVisible { get; set; }
        public bool UseFullWidthView { get; set; }
        public string Label { get; set; }
        public string SubTextStart { get; set; }
        public string SubTextBottom { get; set; }
        public string Price { get; set; }

        public void UpdatePrice(bool isPositivePrice, CellStyleType cellStyleType)
        {
        }

        public void HideImage(bool hideImage)
        {
        }

        /// <summary>
        /// A negative row shows its price as a deduction; the bold and large styles mark a total;
        /// a full-width row without a price is a notice.
        /// </summary>
        public PriceDetailsInvoiceUiItems ToUiItems(bool isPositivePrice, CellStyleType cellStyleType) => new PriceDetailsInvoiceUiItems
        {
            Label = Label,
            Price = Price,
            IsNegitive = !isPositivePrice,
            IsTitle = cellStyleType == CellStyleType.StandartBoldText || cellStyleType == CellStyleType.SecondaryTextColorLargeText,
            ShowDividingLine = TopSeparatorVisible,
            IsPriceDisclaimer = UseFullWidthView,
        };
    }
}

/*
 * Price row with label, sub texts, optional title and separators. UpdatePrice restyles the price
 * by sign and CellStyleType, and HideImage toggles the image.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface ILabelPriceView
	{
		string SectionTitle { set; }

		bool TopSeparatorVisible { set; }
		bool BottomSeparatorVisible { set; }

		bool UseFullWidthView { set; }

        string Label { set; }
        string SubTextStart { set; }
        string SubTextBottom { set; }

        string Price { set; }

        void UpdatePrice(bool isPositivePrice, CellStyleType cellStyleType);

        void HideImage(bool hideImage);
    }
}

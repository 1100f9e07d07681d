/*
 * Cell text styles. The third member has no explicit value and so is 2.
 */
namespace CyleRa.Checkout.Service.Views
{
	public enum CellStyleType
	{
		Standard = 0,
		SecondaryTextColorLargeText = 1,
        WhiteTextColorSmallTextSizePrimaryBackgroundColor,
		StandartBoldText = 3,
		WarningNotification = 4,
	}
}

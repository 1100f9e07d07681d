namespace Cylera.Mobile.Services.Common.Advertising.ViewModels
{
	public interface IAdManagerDelegate
	{
		void DidFailToReceiveAd();
		void DidReceiveAd();
		void DidReceiveAdViewAppEvent(string name, string info);
		void DidRecordClick();
		void DidRecordImpression();
		void WillDismissScreen();
		void WillPresentScreen();
	}
}

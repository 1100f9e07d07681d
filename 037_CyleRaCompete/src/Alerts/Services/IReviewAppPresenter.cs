/*
 * Contract for a platform hook that shows the app's rate-the-app prompt.
 */
namespace CyleRa.Compete.Alerts.Services
{
	public interface IReviewAppPresenter
	{
		void PlatformPresentRateApp();
	}
}

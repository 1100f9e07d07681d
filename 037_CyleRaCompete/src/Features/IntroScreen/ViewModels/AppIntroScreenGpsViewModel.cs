/*
 * Intro screen step that asks for location permission and then always moves on. Authorization is
 * requested only when the location manager reports it available, and any exception is ignored. The
 * finally block navigates forward and clears the busy state whether permission was granted,
 * refused, skipped or failed.
 */
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.DataTypes;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Features.IntroScreen.ViewManagers;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Features.IntroScreen.ViewModels
{
	public class AppIntroScreenGpsViewModel : BaseAppIntroScreenViewModel
	{
		public AppIntroScreenGpsViewModel(IAppIntroScreenViewManager viewManager) : base(viewManager){}

		protected override async Task RequestPermissionsAsync()
		{
			try
			{
				this.IsBusy(true);
				IDeviceLocationManager locationManager = Locator.Get<IDeviceLocationManager>();
				if (locationManager.IsAvailable)
				{
					await locationManager.RequestAuthorization();
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				NavigateToNextScreen();
				this.IsBusy(false);
			}
		}
	}
}

/*
 * Intro screen step that asks for notification permission and moves to the next screen however the
 * request ends.
 */
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Features.IntroScreen.ViewManagers;
using CyleRa.Compete.Services.IntroScreen;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Features.IntroScreen.ViewModels
{
	public class AppIntroScreenNotificationsViewModel : BaseAppIntroScreenViewModel
	{
		protected IAppIntroScreenService introScreenService;

		public AppIntroScreenNotificationsViewModel(IAppIntroScreenViewManager viewManager, IAppIntroScreenService introScreenService) : base(viewManager)
		{
			this.introScreenService = introScreenService ?? throw new ArgumentNullException(nameof(introScreenService));
		}

		protected override Task RequestPermissionsAsync()
		{
			// The request runs on a pool thread; NavigateToNextScreen marshals back to the UI
			// thread itself.
			return Task.Run(RequestNotificationsPermissions);
		}

		protected virtual void RequestNotificationsPermissions()
		{
			// Both the success callback and the error callback advance, so a refusal or failure
			// never stops the intro flow.
			introScreenService?.RequestNotificationPermissions(() =>
			{
				this.NavigateToNextScreen();
			}, (e) =>
			{
				this.NavigateToNextScreen();
			});
		}
	}
}

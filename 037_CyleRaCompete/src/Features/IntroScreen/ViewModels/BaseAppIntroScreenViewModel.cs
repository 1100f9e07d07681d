/*
 * Shared base for intro screen steps. RequestPermissions starts a subclass's
 * RequestPermissionsAsync, and subclasses finish by calling NavigateToNextScreen, which forwards
 * to the view manager on the UI thread. ShowErrorMessage gives subclasses a one-button error
 * alert.
 */
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Features.IntroScreen.ViewManagers;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Features.IntroScreen.ViewModels
{
	public abstract class BaseAppIntroScreenViewModel : BaseViewModel, IDisposable
	{
		protected IAppIntroScreenViewManager ViewManager => BaseViewManager as IAppIntroScreenViewManager;

		public BaseAppIntroScreenViewModel(IAppIntroScreenViewManager viewManager) : base(viewManager)
		{
		}

		public virtual void RequestPermissions()
        {
            try
            {
				Task createRequest = this.RequestPermissionsAsync();
				// TaskScheduler.FromCurrentSynchronizationContext throws when the calling thread
				// has no synchronization context, so RequestPermissions must run on one such as
				// the UI thread; the continuation itself does nothing.
				createRequest.ContinueWith(x => { }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
			} catch (Exception ex)
            {
                throw ex;
            }
		}

		protected abstract Task RequestPermissionsAsync();

        protected virtual void ShowErrorMessage(string message, Exception ex)
		{
			this.RunOnUiThread(() =>
			{
                Alert.Builder builder = new Alert.Builder();
                builder.SetTitle("Error").SetMessage(message).AddAction("Close", AlertActionStyle.Default, null);
                this.PresentAlert(builder.Build());
			});
		}

        protected virtual void NavigateToNextScreen()
		{
            this.RunOnUiThread(() =>
            {
                // Does nothing when the view manager is not an IAppIntroScreenViewManager.
                this.ViewManager?.NavigateToNextScreen();
            });
		}
	}
}

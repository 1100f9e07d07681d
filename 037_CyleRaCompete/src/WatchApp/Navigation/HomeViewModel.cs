/*
 * Backs the watch home screen: on activation it subscribes to account changes and checks
 * authentication on a background task, then sends the view to quick play or to its
 * not-authenticated handler on the UI thread.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.WatchApp.Navigation
{
    using CyleRa.Compete.WatchApp.Core.Interfaces;
    using CyleRa.Compete.WatchApp.Core.ViewModels;

    public class HomeViewModel : BaseWatchViewModel
    {
        /// <summary>
        /// Guards ReloadView, so a second call made while one is running returns at once.
        /// </summary>
        protected bool isLoading;

        protected IHomeViewManager ViewManager => BaseViewManager as IHomeViewManager;
        protected IWatchAuthService AuthService { get; }

        public HomeViewModel(IHomeViewManager viewManager, IWatchAuthService authService) : base(viewManager)
        {
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            // Each account change triggers a new check while the view is active, so a sign-in or
            // sign-out sends the screen to the matching view.
            AuthService.AccountUpdated += OnAccountUpdated;

            ReloadView();
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            AuthService.AccountUpdated -= OnAccountUpdated;
        }

        protected void ReloadView()
        {
            if (isLoading)
            {
                return;
            }

            isLoading = true;

            Task.Run(async () =>
            {
                IsBusy(true);

                try
                {
                    bool isAuthenticated = await AuthService.IsAuthenticated();

                    if (isAuthenticated)
                    {
                        RunOnUiThread(() => ViewManager.ShowQuickPlay());
                    }
                    else
                    {
                        RunOnUiThread(() => ViewManager.OnNotAuthenticated());
                    }
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                // Runs after the try/catch, so the busy state and the flag clear even when the
                // check fails.
                IsBusy(false);

                isLoading = false;
            });
        }

        protected void OnAccountUpdated(object sender, EventArgs e)
        {
            ReloadView();
        }
    }
}

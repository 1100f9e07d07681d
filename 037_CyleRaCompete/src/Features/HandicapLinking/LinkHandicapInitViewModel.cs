using System;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Errors;
using CyleRa.Compete.Services.HandicapSync;
using CyleRa.Compete.Services.RemoteConfig;

namespace CyleRa.Compete.Features.HandicapLinking
{
    /// <summary>
    /// Sends the handicap ID and email to link; the server mails the golfer a request to verify,
    /// so success shows the email-check notice and any failure shows under the form.
    /// </summary>
    public class LinkHandicapInitViewModel : BaseViewModel
    {
        protected ILinkHandicapInitViewManager ViewManager { get; }

        protected IHandicapSyncService HandicapSyncService { get; }

        public LinkHandicapInitViewModel(ILinkHandicapInitViewManager viewManager)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            HandicapSyncService = Locator.Get<IHandicapSyncService>();
        }

        /// <summary>
        /// The form starts empty; nothing is loaded before the user types.
        /// </summary>
        public void Initialize()
        {
        }

        public void LinkYourHandicapIndexButtonClick(string golferId, string emailAddress)
        {
            ExecuteLoadingTask(async () =>
            {
                try
                {
                    await HandicapSyncService.RequestGolferAccessAsync(golferId?.Trim(), emailAddress?.Trim());
                    RunOnUiThread(ViewManager.ShowConfirmation);
                }
                catch (Exception e)
                {
                    var message = string.IsNullOrWhiteSpace(e.Message) ? ErrorUtil.UnknownErrorText : e.Message;
                    RunOnUiThread(() => ViewManager.ShowError(message));
                }
            });
        }

        /// <summary>
        /// The page to get a handicap index comes from the remote config; without one nothing opens.
        /// </summary>
        public void OpenPurchaseHandicapIndexUrl()
        {
            ExecuteLoadingTask(async () =>
            {
                var config = await Locator.Get<IRemoteConfigService>().GetLinkedHandicapConfigAsync();
                var url = config?.PurchaseHandicapIndexUrl;
                if (!string.IsNullOrWhiteSpace(url))
                {
                    RunOnUiThread(() => ViewManager.OpenUrl("Handicap Index®", url));
                }
            });
        }
    }
}

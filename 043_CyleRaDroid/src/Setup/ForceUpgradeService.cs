using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CyleRa.Business;
using CyleRa.Business.Application.CyleRa.Interfaces;
using CyleRa.Business.Common;
using CyleRa.Business.Services.ForceUpgrade;
using CyleRa.Business.Util;
using Cylera.Mobile.Force.Upgrade.Model;

namespace CyleRa.Droid.Setup
{
    /// <summary>
    /// The start-up version check: the installed version against the application's version info,
    /// and the prompt that offers (cancel skips the version) or requires the store's update.
    /// </summary>
    public class ForceUpgradeService : IForceUpgrade
    {
        protected readonly IAppVersionUpgradeService upgradeService = ForceUpgradeSettings.GetAppVersionApiProvider(false);

        public EventHandler VersionUpgradeDismissed { get; set; }

        public Task<BaseUpgradeMessage> GetVersionUpgradeAsync()
            => upgradeService.CheckForVersionUpgradeAsync(Locator.Get<IAppVersionService>().Version);

        public bool PresentVersionUpgrade(BaseUpgradeMessage upgradeMessage)
        {
            var alerts = Locator.Get<IAlertService>();
            Locator.Get<IPlatformService>().InvokeActionOnUiThread(() =>
            {
                if (upgradeMessage is UpgradeMessage optional)
                {
                    alerts.ShowAlert(optional.Title, optional.Description, optional.UpdateBtnTxt, optional.CancelBtnTxt,
                        () => OpenStore(optional), () =>
                        {
                            optional.CancelBtnAction?.Invoke();
                            VersionUpgradeDismissed?.Invoke(this, EventArgs.Empty);
                        });
                }
                else
                {
                    alerts.ShowAlert(upgradeMessage.Title, upgradeMessage.Description, upgradeMessage.UpdateBtnTxt, () => OpenStore(upgradeMessage), false);
                }
            });
            return true;
        }

        protected virtual void OpenStore(BaseUpgradeMessage upgradeMessage)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(upgradeMessage.DirectAppStoreUrl ?? upgradeMessage.AppStoreUrl));
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }
    }
}

using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;

namespace CyleRa.Compete.Features.DeveloperMode
{
    public interface IQATogglesViewManager : IBaseViewManager
    {
        void UpdateNotificationAlertToggle(bool enabled);
    }

    /// <summary>
    /// Developer toggles for QA. The push-alert toggle is kept on the device, so it lasts across
    /// starts; the view shows its state after each change.
    /// </summary>
    public class QATogglesViewModel : BaseViewModel
    {
        public const string PushNotificationAlertsKey = "QAToggles.PushNotificationAlerts";

        protected IQATogglesViewManager ViewManager { get; }

        public QATogglesViewModel(IQATogglesViewManager viewManager) : base(viewManager)
        {
            ViewManager = viewManager;
        }

        public void Initialize()
        {
            ExecuteLoadingTask(async () => ViewManager.UpdateNotificationAlertToggle(await GetPushNotificationAlertsAsync()));
        }

        public void TogglePushNotifcationAlerts()
        {
            ExecuteLoadingTask(async () =>
            {
                var enabled = !await GetPushNotificationAlertsAsync();
                await BlobCache.LocalMachine.InsertObject(PushNotificationAlertsKey, enabled);
                ViewManager.UpdateNotificationAlertToggle(enabled);
            });
        }

        protected virtual async Task<bool> GetPushNotificationAlertsAsync()
        {
            return await BlobCache.LocalMachine.GetObject<bool>(PushNotificationAlertsKey).Catch(Observable.Return(false));
        }
    }
}

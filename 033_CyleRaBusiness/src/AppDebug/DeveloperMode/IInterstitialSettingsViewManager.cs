using CyleRa.Business.Common;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public interface IInterstitialSettingsViewManager : IBaseViewManager
    {
        /// <summary>
        /// Both reminders are in whole hours, as in VipConfig.
        /// </summary>
        void RefreshItems(bool enabled, int shortReminderInHours, int longReminderInHours);
    }
}

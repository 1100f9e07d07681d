using System;
using System.Threading.Tasks;

namespace Cylera.Mobile.Force.Upgrade.Model
{
    /// <summary>
    /// Fetches the remote version settings.
    /// </summary>
    public interface IAppVersionApiProvider
    {
        Task<AppVersion> GetAppVersionConfiguration();
    }

    public interface IAppVersionUpgradeService
    {
        event EventHandler<AppVersionEventArgs> AppVersionLoaded;
        int ScheduleHoursFrecuency { get; set; }
        /// <summary>
        /// Returns null when no prompt is needed.
        /// </summary>
        Task<BaseUpgradeMessage> CheckForVersionUpgradeAsync(string currentVersion);
        void Reset();
    }
}

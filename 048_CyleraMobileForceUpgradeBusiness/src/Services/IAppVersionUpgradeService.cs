/*
 * Contract of AppVersionUpgradeService: callers check the app version, observe loaded
 * configurations and clear cached state.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Force.Upgrade.Business.Models;

namespace Cylera.Mobile.Force.Upgrade.Business.Services
{
public interface IAppVersionUpgradeService
{
    event EventHandler<AppVersionEventArgs> AppVersionLoaded;
    int ScheduleHoursFrecuency { get; set; }
    Task<BaseUpgradeMessage> CheckForVersionUpgradeAsync(string currentVersion);
    void Reset();
}
}

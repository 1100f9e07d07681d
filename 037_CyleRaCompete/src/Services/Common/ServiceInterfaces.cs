/*
 * Contracts the services use to reach the host platform: its load state and login-view flag,
 * navigation to the home screen or the play tab, and device identifiers. Navigation is split into
 * a service and a listener, and the listener is handed to the service through Initialize.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.Common
{
    public interface IPlatformService
    {
        event EventHandler DidLoad;

        bool IsLoaded { get; set; }
        bool IsLoginViewShowing { get; set; }
    }

    public interface INavigationListener
    {
        void OnNavigateToHomeRequested();
    }

    public interface INavigationService
    {
        void Initialize(INavigationListener navigationListener);

        void NavigateToHome();

        void NavigateToPlayTab();
    }

    public interface IDeviceInfoService
    {
        Task<string> GetDeviceInstallationIdAsync();
        string GetDeviceModelDescription();

        /// <summary>
        /// The contact key last handed to the Marketing Cloud SDK.
        /// </summary>
        string SFMCContactKey { get; set; }
    }
}

using System;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;

namespace CyleRa.Compete.Features.DeveloperMode
{
    public interface ISimulatedCrashViewManager : IBaseViewManager
    {
        void NavigateBack();
    }

    /// <summary>
    /// Developer screen that crashes the app on purpose, to test crash reporting. It asks first;
    /// cancelling goes back.
    /// </summary>
    public class SimulatedCrashViewModel : BaseViewModel
    {
        protected ISimulatedCrashViewManager ViewManager { get; }

        public SimulatedCrashViewModel(ISimulatedCrashViewManager viewManager) : base(viewManager)
        {
            ViewManager = viewManager;
        }

        public void Initialize()
        {
            var alert = new Alert.Builder()
                .SetTitle("Are you sure?")
                .SetMessage("This action will cause the app to crash... intentionally.")
                .AddAction("Do it!", AlertActionStyle.Destructive, a => ProvokeCrash())
                .AddAction("Cancel", AlertActionStyle.Cancel, a => ViewManager.NavigateBack())
                .Build();
            PresentAlert(alert);
        }

        protected virtual void ProvokeCrash()
        {
            throw new Exception("Test Crash");
        }
    }
}

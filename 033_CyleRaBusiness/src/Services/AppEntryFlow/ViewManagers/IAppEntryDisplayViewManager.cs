using System.Collections.Generic;
using CyleRa.Business.Services.AppEntryFlow.Models;

namespace CyleRa.Business.Services.AppEntryFlow.ViewManagers
{
    public interface IAppEntryDisplayViewManager
    {
        void OnInitialized();
        void OnScreensLoaded(IList<AppEntryScreen> screens);
        void OnGotoScreen(AppEntryScreen screen);
        void OnExit();
        void OpenLocation();
        void OpenNotification();
        void OpenPrivacy();
    }
}

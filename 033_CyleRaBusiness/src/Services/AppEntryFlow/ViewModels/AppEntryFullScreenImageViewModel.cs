/*
 * View model for a full-screen image app entry screen. It passes the view manager to the base
 * class and keeps a second reference typed as the full-screen manager.
 */
using CyleRa.Business.Services.AppEntryFlow.Models;
using CyleRa.Business.Services.AppEntryFlow.ViewManagers;

namespace CyleRa.Business.Services.AppEntryFlow.ViewModels
{
    public class AppEntryFullScreenImageViewModel : AppEntryDisplayViewModel
    {
        public const string FullScreenImage1 = "app_entry_full_screen_image_1";
        public const string FullScreenImage2 = "app_entry_full_screen_image_2";
        public const string FullScreenImage3 = "app_entry_full_screen_image_3";
        public const string FullScreenImage4 = "app_entry_full_screen_image_4";

        protected readonly IAppEntryFullScreenImageViewManager fullScreenViewManager;

        public AppEntryFullScreenImageViewModel(IAppEntryDisplayViewManager viewManager) : base(viewManager)
        {
            // The explicit cast throws InvalidCastException unless the manager implements
            // IAppEntryFullScreenImageViewManager, even though the parameter accepts the base
            // interface.
            this.fullScreenViewManager = (IAppEntryFullScreenImageViewManager)viewManager;
        }
    }
}

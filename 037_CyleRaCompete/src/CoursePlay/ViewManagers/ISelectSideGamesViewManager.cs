using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface ISelectSideGamesViewManager : IRoundSetupFlowViewManager
    {
        void RefreshSideGameItems();

        /// <summary>
        /// Refreshes a single template item at its IndexPath without reloading the whole list.
        /// </summary>
        void RefreshSideGameItem(
            SideGameTemplateItem sideGameItem,
            IndexPath indexPath);

        void RefreshSelectedSideGameItems();

        void ShowSideGameDetail();
    }
}

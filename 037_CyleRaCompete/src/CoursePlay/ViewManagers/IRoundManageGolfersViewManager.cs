/*
 * Golfer management screen for a round: refresh after the golfer items change, open one
 * RoundGolferItem in detail, or close.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundManageGolfersViewManager : IBaseViewManager, IProgressViewManager
    {
        void OnGolferItemsUpdated();

        void ShowGolferItemDetail(RoundGolferItem golferItem);

        void CloseView();
    }
}

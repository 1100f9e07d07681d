/*
 * Side game detail screen that can only redraw or close.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface ISelectSideGameDetailViewManager : IBaseViewManager
    {
        void UpdateUi();

        void CloseView();
    }
}

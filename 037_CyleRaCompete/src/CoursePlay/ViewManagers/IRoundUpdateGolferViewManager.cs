/*
 * Edit screen for one RoundGolferItem, exposed as GolferItem, with a UI refresh and a close.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundUpdateGolferViewManager : IBaseViewManager, IProgressViewManager
    {
        RoundGolferItem GolferItem { get; }

        void UpdateUi();

        void CloseView();
    }
}

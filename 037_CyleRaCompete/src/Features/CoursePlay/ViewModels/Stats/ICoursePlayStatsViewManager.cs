using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels.Stats
{
    public interface ICoursePlayStatsViewManager : IProgressViewManager, IBaseViewManager
    {
        void ShowRoundHistory();

        void OnRefresh(List<StatsItemBase> items);

        void RequireAuthentication(string title, string message, string action);
    }
}

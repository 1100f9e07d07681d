using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ICompetitionSearchViewManager : IProgressViewManager, IBaseViewManager
    {
        void CompetitionsResponse(List<BaseGeoSearchItem> competitions);

        void LoadMoreCompetitionResponse(List<BaseGeoSearchItem> competitions);

        void ShowFilterBottomView(BaseSearchFilterItem filter);

        void ShowCompetitionDetail(long competitionId);
    }
}

using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ICreateCompetitionConfirmDetailViewManager : IProgressViewManager, IBaseViewManager
    {
        void UpdateCompetitionDetail(List<BaseCompConfirmDetailItem> competitionItems);

        void ShowCompetitionsDetails(long competitionId);
    }
}

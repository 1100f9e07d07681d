using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Features.Competitions.Models;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ICreateCompetitionViewManager : IProgressViewManager, IBaseViewManager
    {
        void ShowLogin();

        void CloseView();

        void BackAction();

        void CompetitionTypeListResponse(List<CompetitionItemBase> items);

        void ShowLanreDorLandingPage(string url);

        void ShowCompetitionSelectLocationView();
    }
}

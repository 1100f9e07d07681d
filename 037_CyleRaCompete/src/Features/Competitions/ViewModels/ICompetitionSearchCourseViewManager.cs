using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ICompetitionSearchCourseViewManager : IProgressViewManager, IBaseViewManager
    {
        void UpdateScreenTitle(string visibility);

        void LocationResponse(List<CompetitionLocationItemBase> locations, IList<CompetitionLocationItem> selectedLocations);

        void ShowCreateCompetitionDetail();
    }
}

using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface IEditCompetitionViewManager : IProgressViewManager, IBaseViewManager
    {
        long? CompetitionId { get; }

        /// <summary>
        /// Refreshes the game format list with the chosen format and its items.
        /// </summary>
        Action<GameFormat, List<ViewItem>> UpdateCompFormatListAction { get; set; }

        void CloseEditCompetitionView();

        void CompetitionItemsResponse(List<ViewItem> items);

        void UpdateRowData(int itemPos);

        void ShowVisibilitySelectView(CompetitionVisibility visibility);

        void RemoveSelectDateTimeItem(bool startTime);

        void ShowSelectTime(CompetitionSelectDateTimeItem item);

        void ShowSelectDate(CompetitionSelectDateTimeItem item);

        void DateTimeItemSelected(CompetitionSelectDateTimeItem item);

        void ShowRoundTypeSelectView(GameFormat selected);
    }
}

using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ICreateCompetitionDetailViewManager : IProgressViewManager, IBaseViewManager
    {
        /// <summary>
        /// Refreshes the game format list with the chosen format (as a number) and its items.
        /// </summary>
        Action<long, List<ViewItem>> UpdateCompFormatListAction { get; set; }

        void ShowCompetitionConfirmDetail();

        void UpdateScreenTitle(string visibility);

        void UpdateCompetitionDetail(List<ViewItem> sections);

        void ResetCompetitionSelectDateTime();

        void DateTimeItemSelected(CompetitionSelectDateTimeItem item);

        void ShowSelectTime(CompetitionSelectDateTimeItem item);

        void ShowSelectDate(CompetitionSelectDateTimeItem item);

        void UpdateCellItem(int itemPos, bool added);

        void UpdateRowData(int itemPos);

        void ShowMarkerSelectionView(IList<TeeMarker> markers, string selected, Action<TeeMarker> handler);

        void ShowPayoutSelectView(int selected);

        void ShowRoundTypeSelectView(int selected);

        void UpdateCompetitionFormat(float? handicapPercentage);
    }
}

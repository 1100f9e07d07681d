using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ISetupCompetitionViewManager : IProgressViewManager, IBaseViewManager
    {
        /// <summary>
        /// Refreshes the open format list with the chosen format (as a number) and its items.
        /// </summary>
        Action<long, List<ViewItem>> UpdateCompFormatListAction { get; set; }

        void ActivatePrimaryBtn();

        void OnNotAuthenticated();

        void ShowCompetitionsDetails(int competitionId);

        void ShowCompFormatSelectView(int formatSelected);

        void ShowCourseSelectView();

        void ShowMarkerSelectionView(IList<TeeMarker> markers, string selected, Gender gender, Action<TeeMarker> handler);

        void ShowPayoutSelectView(int selected);

        void ShowSelectDate(CompSetupSelectDateTimeItem item);

        void ShowSelectTime(CompSetupSelectDateTimeItem item);

        void UpdateCardItem(int position);

        void UpdateUi();
    }
}

/*
 * Contract for the course play landing view: it shows busy state and a list of view items, reports
 * sign-out, and navigates to course selection, a scorecard, round or competition setup, an active
 * round, wagers, a handicap link prompt or a toast.
 */
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
	public interface ICoursePlayLandingViewManager : IBaseViewManager, IProgressViewManager
	{
		void ShowCourseSelectView();

		void ShowRoundScorecard(IScoresGamesProvider scorecardProvider);

		void ContinueToSetupRoundView();

		void ContinueToActiveRoundView(RoundStartingView startingView);

		void ContinueToSetupCompetitionView();

		void ContinueToWagerView();

		void ShowLinkHandicapPrompt();

		void ShowToast();

		void OnNotAuthenticated();

		void UpdateUi(List<ViewItem> items);
	}
}

/*
 * Round setup screen on top of the setup flow: opens course, hole, tee and scoring pickers, adds a
 * golfer or shows a CustomerBase profile, edits handicap, refreshes the UI and handles a missing
 * login.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundSetupViewManager : IRoundSetupFlowViewManager
    {
        void ShowCourseSelectView();

        void ShowHoleSelectView();

        void ShowTeesSelectView();

        void ShowScoringSelectView();

        void ShowAddGolfPlayerView();

        void ShowGolfPlayerProfile(CustomerBase golferProfile);

        void ShowHandicapEditView();

        void UpdateUi();

        void OnNotAuthenticated();
    }
}

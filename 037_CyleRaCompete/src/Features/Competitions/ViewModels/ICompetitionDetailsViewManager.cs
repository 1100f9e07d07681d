using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ICompetitionDetailsViewManager : IProgressViewManager, IBaseViewManager
    {
        long CompetitionId { get; }

        bool ShowRegistrationModal { get; set; }

        /// <summary>
        /// Set by the create flow, so the new competition's owner is offered to join it.
        /// </summary>
        bool JoinRecentCreatedCompModal { get; set; }

        bool ClearBackStack { get; set; }

        void CompetitionDetailResponse(List<BaseCompDetailItem> itemsList, CompetitionDetailActionButtonItem primaryActionButton);

        void UpdateJoinCompetitionModel(List<BaseJoinCompItem> joinCompItems);

        void OpenUrl(string url);

        void ShowInviteFriends(long competitionId, long divisionId);

        void AddCompetitionToCalendar();

        void ShowRegistrationAndInvites(string joinCode, bool isAllowedToRemoveEntry, bool isAllowedToInvite, long competitionId, long divisionId);

        void ShowCompetitionFormatInfo(string title, string message);

        void ShowCloseCompetition(long competitionId);

        void ShowLeaderboard(long competitionId);

        void ShowJoinCompetition(List<BaseJoinCompItem> joinCompItems);

        void ShowEditCompetition(long competitionId);

        void AskForJoinCompetitionCode();

        void ShowLoginView();

        void ShowEditProfile();
    }
}

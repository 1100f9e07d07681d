/*
 * Contract for an invitations view that shows busy state, reloads its table and navigates to
 * login, a profile or a competition.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Competitions.ViewManagers
{
    public interface IInvitationsViewManager : IBaseViewManager, IProgressViewManager
    {
        void ShowLogin();

        void ReloadTable();

        void ShowProfile(long profileID);

        void ShowCompetitionDetail(long id);
    }
}

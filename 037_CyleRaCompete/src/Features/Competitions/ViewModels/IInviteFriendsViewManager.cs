using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface IInviteFriendsViewManager : IProgressViewManager, IBaseViewManager
    {
        long CompetitionId { get; }

        int DivisionId { get; }

        void UpdateInviteCell(InviteItem inviteItem);

        void ShowLoginView();

        void NavigateBack();

        void FriendsResponse(List<ViewItem> friends);

        void SearchResponse(List<ViewItem> friends);

        void ShowAddNewInviteByEmail();

        void AddNewInviteByEmail(InviteEmailItem emailInvite);

        void UpdateSenInviteButton(bool enabled);

        void ShowEmailInviteToModify(InviteItem emailItem);

        void InvitesSended();

        void ChangeStateToActionBtn(bool enabled);
    }
}

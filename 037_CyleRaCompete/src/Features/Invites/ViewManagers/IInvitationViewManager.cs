using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Invites.ViewManagers
{
    public interface IInvitationViewManager : IProgressViewManager, IBaseViewManager
    {
        void ShowInviteDetails(long competitionId);

        void ReloadInvitations(IList<ViewItem> items);

        void RequireAuthentication(string titleText, string messageText);
    }
}

using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface IManageInvitesViewManager : IBaseViewManager
    {
    }
}

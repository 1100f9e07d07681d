/*
 * Holds the invites view manager in its own typed property after handing the same instance to the
 * base view model constructor.
 */
using CyleRa.Compete.Base.ViewModels;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class ManageInvitesViewModel : BaseViewModel
    {
        protected IManageInvitesViewManager ViewManager { get; set; }

        public ManageInvitesViewModel(IManageInvitesViewManager viewManager) : base(viewManager)
        {
            ViewManager = viewManager;
        }

        public void Initilize()
        {
           
        }
    }
}

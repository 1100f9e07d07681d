using CyleRa.Social.ViewModels.Friends;

namespace Shared.Features.Social.ViewModels
{
    /// <summary>
    /// The friends list as the Compete screens use it: the social friends view model over the
    /// services the screen supplies.
    /// </summary>
    public class FriendsCustomViewModel : FriendsViewModel
    {
        public FriendsCustomViewModel(IFriendsViewManager viewManager, IFriendsServiceProvider serviceProvider) : base(viewManager, serviceProvider)
        {
        }
    }
}

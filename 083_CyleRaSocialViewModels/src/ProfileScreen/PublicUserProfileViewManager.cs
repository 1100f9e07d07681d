/*
 * Contracts for viewing a public profile. A service checks asynchronously whether a subscription
 * is active, given the profile and whether it belongs to the current user. A view manager learns
 * when the profile is the current user's and opens the friend list, scorecards or reservation
 * history. An action variant adds relationship changes and a switch to the personal profile.
 */
using System.Threading.Tasks;

using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Base;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;
using Cylera.Social.Services;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public enum ProfileActionType
    {
        Default = 0,
        Destructive = 1
    }

    public interface ISocialGeneralProviderService
    {
        Task<bool> IsSubscriptionActiveAsync(SocialProfile profile, bool isCurrentUser);
    }

    public interface IPublicUserProfileViewManager : ISocialProfileViewManager, IBaseUserProfileViewManager, IBaseSocialViewManager
    {
        void OnSocialProfileIsCurrentUser();

        void OnShowFriendListView();

        void OnShowScorecardsView();

        void OnShowReservationHistoryView();
    }

    public interface IPublicUserProfileActionViewManager : IPublicUserProfileViewManager, ISocialProfileViewManager, IBaseUserProfileViewManager, IBaseSocialViewManager
    {
        void OnSocialProfileRelationshipChanged();

        void OnShowPersonalProfileView();
    }
}

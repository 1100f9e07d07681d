/*
 * Screens a deep link can open; competition ids are int while the user profile id is long, so a
 * long id needs a cast before it fits the competition methods.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.DeepLinking.ViewModels
{
    public interface IDeepLinkViewManager : IBaseViewManager
    {
        void ShowCompetitionsSearch();

        void ShowCompetitionsCreate();

        void ShowCompetitionDetails(int id);

        void ShowCompetitionLeaderboard(int id);

        void ShowRoundHistory();

        void ShowFriendsList();

        void ShowActivityFeed();

        void ShowNotifications();

        void ShowUserProfile(long id);

        void VerifyTopViewPreviusFeatureActivation();
    }
}

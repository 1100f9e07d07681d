/*
 * Ties the golfer add and edit screen to the round being set up, taking the scoring-friend service
 * from the RoundSetupManager that the hosting activity provides as IRoundSetupLocator. After a
 * save, a new golfer (none was in edit) joins the round, while an edited one only refreshes the
 * scoring friends, before the base handling runs.
 */
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.CoursePlay.Service.ScoringFriend;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class RoundSetupEditGolferFragment : EditGolferFragment
    {
        #region Locator - To get proper RoundSetupManager

        protected virtual IRoundSetupLocator Locator => Activity as IRoundSetupLocator;
        protected virtual RoundSetupManager RoundSetupManager => Locator.RoundSetupManager;

        protected override ScoringFriendService ScoringFriendService => RoundSetupManager.ScoringFriendService;

        #endregion

        protected override void OnUiThreadOnAddUpdateScoringFriendResult(Friend friend)
        {
             if (GolferInEdit == null)
            {
                RoundSetupManager.AddFriendInPlay(friend);
            }
            else
            {
                RoundSetupManager.RefreshScoringFriends();
            }

            base.OnUiThreadOnAddUpdateScoringFriendResult(friend);

        }



    }
}

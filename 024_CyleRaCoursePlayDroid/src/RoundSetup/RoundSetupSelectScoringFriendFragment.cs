/*
 * Friend picker for round setup that keeps the scoring-friend service's selection and the
 * RoundSetupManager's friends in play in step. On first creation the selection is seeded from the
 * friends in play, and toggling edits that selection. Confirming copies the selection back to
 * FriendsInPlay before the base handling, and deleting a friend removes it from both. Edits open
 * RoundSetupEditGolferFragment so that saved golfers reach the same manager.
 */
using AndroidX.Fragment.App;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.CoursePlay.Service.ScoringFriend;
using Android.OS;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class RoundSetupSelectScoringFriendFragment : SelectScoringFriendFragment
    {
        #region Locator - To get proper RoundSetupManager

        /// <summary>
        /// The hosting activity must implement IRoundSetupLocator; otherwise Locator is null and
        /// any use of RoundSetupManager throws.
        /// </summary>
        protected virtual IRoundSetupLocator Locator => Activity as IRoundSetupLocator;
        protected virtual RoundSetupManager RoundSetupManager => Locator.RoundSetupManager;

        protected internal override ScoringFriendService ScoringFriendService => RoundSetupManager.ScoringFriendService;

        #endregion

        #region Edit Fragment

        protected override Fragment NewEditGolferFragment(Friend friend) => new RoundSetupEditGolferFragment                                    
        {
            InitialGolferInEdit = friend
        };

        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // When we create the first time, previous saved ScoringFriend.SelectedGolfers active appear in Selected mode. 
            // RoundSetupManager.FriendsInPlay will override this.
            if (savedInstanceState == null)
            {
                ScoringFriendService.SelectedGolfers = RoundSetupManager.FriendsInPlay;
            }

        }


        #region View Updates

        /// <summary>
        /// A golfer counts as in play while selected in the service, before the selection is
        /// confirmed into FriendsInPlay.
        /// </summary>
        protected internal override bool IsGolferInPlay(Friend golfer) => ScoringFriendService.IsGolferSelected(golfer);

        protected internal override void DeleteFriend(Friend friend)
        {
            base.DeleteFriend(friend);

            // RoundSetupManager adding/update uses manages ScoringFriendService entry adding/updating so we handle deleting.
            RoundSetupManager.RemoveFriendInPlay(friend);
            ScoringFriendService.RemoveSelectedGolfer(friend);
        }

        internal override void ToggleGolferSelect(Friend friend)
        {
            // When the service reports that the maximum was reached, a dialog shows
            // MaxPlayersAllowed and the list is not redrawn; any other result redraws it.
            var action = ScoringFriendService.AddRemoveSelectedGolfer(friend);

            if (action == ScoringFriendActions.FriendAddedMaximum)
            {
                var message = EditGolferResource.MaximumGolfersInPlay(RoundSetupManager.MaxPlayersAllowed);
                ShowAcknowledgeDialog(message);
            }
            else
            {
                RefreshViewAdapterSafely(RecyclerView);
            }
        }
        #endregion

        protected override void OnSelectGolfers(object sender, System.EventArgs args)
        {
            RoundSetupManager.FriendsInPlay = ScoringFriendService.SelectedGolfers;
            base.OnSelectGolfers(sender, args);
        }

    }
}

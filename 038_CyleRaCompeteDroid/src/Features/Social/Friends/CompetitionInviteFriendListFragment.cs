/*
 * Specializes the friend-list screen for sending competition invites. The competition and division
 * ids arrive as fragment arguments and are copied into the view model that this class creates.
 */
using Android.OS;
using CyleRa.Compete.Features.Friends.ViewModels;

namespace CyleRa.Compete.Droid.Features.Social.Friends
{
    public class CompetitionInviteFriendListFragment:BaseFriendListFragment
    {
        public const string ParamCompetitionId = "ParamCompetitionId";
        public const string ParamDivisionId = "ParamDivisionId";

        protected int competitionId, divisionId;
        
        public static CompetitionInviteFriendListFragment NewInstance(int competitionId, int divisionId)
        {
            var f = new CompetitionInviteFriendListFragment();
            var b = new Bundle();
            b.PutInt(ParamCompetitionId, competitionId);
            b.PutInt(ParamDivisionId, divisionId);
            f.Arguments = b;
            return f;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // The ids are read before base.OnCreate because the base calls CreateViewModel, which
            // copies them. Missing keys make Bundle.GetInt return 0.
            if (Arguments != null)
            {
                competitionId = Arguments.GetInt(ParamCompetitionId);
                divisionId = Arguments.GetInt(ParamDivisionId);
            }

            base.OnCreate(savedInstanceState);
        }

        protected override BaseFriendListViewModel CreateViewModel()
        {
            // A null SelectionLimit leaves the selection count unbounded and means no toolbar
            // counter is shown. Items load 20 per page, and the add-by-email option is enabled.
            return new CompInvitesFriendListViewModel(this)
            {
                ItemsPerPage = 20,
                SelectionLimit = null,
                ShowAddFriendByEmail = true,
                Title = "Add Golfers",
                PrimaryActionText = "Send Invites",
                CompetitionId = competitionId,
                DivisionId = divisionId,
            };
        }
    }
}

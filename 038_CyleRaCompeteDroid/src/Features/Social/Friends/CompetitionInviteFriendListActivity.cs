/*
 * Hosts a CompetitionInviteFriendListFragment in a container activity, started through a static
 * launcher that carries a competition id and a division id.
 */
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Compete.Droid.Base;

namespace CyleRa.Compete.Droid.Features.Social.Friends
{
    [Activity]
    public class CompetitionInviteFriendListActivity : BaseActivity
    { 
        public static void ShowCompetitionInviteFriendList(Context context, int competitionId, int divisionId)
        {
            var intent = new Intent(context, typeof(CompetitionInviteFriendListActivity));
            // These extra keys match CompetitionInviteFriendListFragment.ParamCompetitionId and
            // ParamDivisionId, which the fragment reads back from its Arguments.
            intent.PutExtra("ParamCompetitionId", competitionId);  
            intent.PutExtra("ParamDivisionId", divisionId); 
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_fragcontainer);

            if (savedInstanceState != null)
                return;

            var fragment = new CompetitionInviteFriendListFragment();
            // The intent extras become the fragment's Arguments, so the fragment reads both ids in
            // its own OnCreate.
            fragment.Arguments = this.Intent.Extras;

            // Replace adds a new fragment on first creation only; after a configuration
            // change the restored fragment is kept.
            this.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content, fragment).Commit();
        }
    }
}

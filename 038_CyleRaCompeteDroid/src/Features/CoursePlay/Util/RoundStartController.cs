/*
 * Starts the course play screens from the current foreground activity. Each setup method first
 * stores its inputs in the shared ICoursePlayDataContainer under fixed string keys. It then
 * launches the matching activity with a plain Intent that carries no extras, so the data travels
 * through the container rather than the Intent.
 */
using Android.Content;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Java.Lang;
using Plugin.CurrentActivity;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Util
{
    public class RoundStartController : Object, IRoundStartController
    {
        /// <summary>
        /// Resolved on every use. When no activity is current, the ?. calls skip StartActivity, but
        /// values already put in the container stay there.
        /// </summary>
        protected Context Context => CrossCurrentActivity.Current.Activity;

        public void ContinueToRoundScoring()
        {
            Context?.StartActivity(new Intent(Context, typeof(RoundScoringActivity)));
        }

        public void SetupCompetitionRound(CompetitionDetail competition, IRoundConfiguration roundConfig)
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            // Keys are matched by exact spelling, so any reader must use "CompetionKey" exactly as
            // written here.
            dataContainer.Put(competition, "CompetionKey");
            dataContainer.Put(roundConfig, "RoundConfigKey");

            Context?.StartActivity(new Intent(Context, typeof(CompetitionRoundSetupActivity)));
        }

        public void SetupGroupScoringRound(int playerRoundId, IRoundConfiguration roundConfig)
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.Put(playerRoundId, "PlayerRoundIdKey");
            dataContainer.Put(roundConfig, "RoundConfigKey");

            Context?.StartActivity(new Intent(Context, typeof(RoundJoinActivity)));
        }

        public void JoinGolfOutingRound(int outingId, int outingRoundId, System.Guid inviteeId)
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.Put(outingId, "OutingIDKey");
            dataContainer.Put(outingRoundId, "OutingRoundIDKey");
            dataContainer.Put(inviteeId, "InviteeID");

            Context?.StartActivity(new Intent(Context, typeof(QuickRoundJoinActivity)));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;
using CyleRa.Compete.Droid.Features.CoursePlay.Util;
using CyleRa.Compete.Features.Invites.Models;
using CyleRa.Compete.Features.Invites.ViewManagers;
using CyleRa.Compete.Features.Invites.ViewModels;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.Invites.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Social.Media;
using Cylera.Mobile.Services.AuthenticationService;
using Google.Android.Material.Tabs;
using Host;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using Screen = Tests.CompeteCore.Screen;

namespace Tests.CompetePlay
{
    /// <summary>
    /// Course play's screens on the Android stand-in, opened as the app opens them; HTTP answered
    /// by the test's handler.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CoursePlayScreensTests
    {
        static Application StartAndroid()
        {
            var app = Tests.CompeteCore.CompeteHost.StartAndroid();
            Locator.RegisterType<IRoundStartController, RoundStartController>(LifetimeManagers.SingletonTypeManager);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(app);
            return app;
        }

        static string ScreenShowing(string text)
        {
            var screen = "";
            for (var wait = 0; wait < 50 && !screen.Contains(text); wait++)
            {
                ActivityThread.RunUntilIdle(200);
                screen = ActivityThread.DumpScreen();
            }
            return screen;
        }

        // An outing's round invite in the invites inbox shows its round's course and date, and opens the join screen of that round, which shows it.
        [Fact]
        public async Task AnOutingRoundInviteOpensTheJoinScreenOfItsRound()
        {
            await SignIn();
            var scoring = Locator.Get<IRoundScoringService>();
            if (await scoring.IsScoringRound()) await scoring.EndPlayerRound(false);
            Api.Replies["/api/v2/invite/received"] = Ok("{\"Items\":[{\"InviteId\":4,\"InviteType\":3,\"InviteeCustomer\":{\"CustomerId\":\"" + CustomerId +
                "\"},\"GolfOutingDetail\":{\"GolfOutingId\":6,\"RoundSummariesPaginated\":{\"Items\":[{\"GolfOutingRoundId\":8,\"TeeTimeUtc\":\"2027-05-15T15:00:00Z\"," +
                "\"GolfCourseSummary\":{\"CourseName\":\"Pines Links\",\"Address\":{\"Municipality\":\"Denver\",\"StateProvince\":\"CO\"}}}]}}}],\"Paging\":{}}");
            Api.Replies["/api/v1/customer/friends/requests/received"] = Ok("{\"Items\":[],\"Paging\":{}}");
            Api.Replies["/api/v2/scoring/golfOutings/6/rounds/8"] = Ok("{\"GolfOutingRoundId\":8,\"CreatedBy\":{\"FirstName\":\"Bob\",\"LastName\":\"Ray\"}," +
                "\"GolfCourseSummary\":{\"CourseName\":\"Pines\"},\"PlayerRounds\":[{\"PlayerRoundId\":32,\"MarkerName\":\"Blue\"}]}");
            try
            {
                // The invites inbox is in front, as on the main screen's Invites.
                MainActivity.ShowMainActivity(StartAndroid(), FeatureItem.Invites);
                // Its row shows the course and tee date of the outing's round.
                var inbox = ScreenShowing("\"Accept\"");
                Assert.Contains("TextView #photo_title \"Pines Links\"", inbox);
                Assert.Contains("TextView #photo_subtitle \"Denver, CO\"", inbox);
                Assert.Contains("TextView #date \"" + new DateTime(2027, 5, 15, 15, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("MM/dd/yy") + "\"", inbox);
                var view = Screen.Of<IInvitationViewManager>(out var screen);
                var viewModel = new InvitationViewModel(view, Locator.Get<ICompeteInvitationService>(), Locator.Get<IBitmapPhotoRepository>(), Locator.Get<IAuthenticationService>());
                viewModel.Load(true);
                var items = (IList<ViewItem>)screen.WaitFor(nameof(IInvitationViewManager.ReloadInvitations))[0];
                Assert.IsType<GroupScoringInviteHeaderViewItem>(items[0]);

                ((GroupScoringInviteViewItem)items[1]).PrimaryAction();

                ActivityThread.RunUntilIdle(1000);
                var join = Assert.IsType<QuickRoundJoinActivity>(ActivityThread.CurrentActivity);
                var fragment = join.SupportFragmentManager.Fragments.OfType<QuickRoundJoinFragment>().Last();
                Assert.Equal((6, 8, new Guid(CustomerId)), (fragment.OutingID, fragment.OutingRoundID, fragment.InviteeID));
                // Hosted full screen by its activity, the join screen has no bottom sheet to expand.
                var shown = ScreenShowing("Join Bob Ray's round");
                Assert.Contains("\"Join Bob Ray's round\"", shown);
                Assert.Contains("\"Pines\"", shown);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The confirmation of a saved round played with side games pages their results, leaderboard
        // and payouts; the payouts tab shows the payouts page.
        [Fact]
        public async Task TheConfirmationOfARoundWithGamesShowsTheirResultsAndPayouts()
        {
            await SignIn();
            Api.Replies["/api/v2/scoring/sharedScorecards/44"] = Ok("{\"SharedScorecardId\":44,\"SideGameIds\":[501]}");
            // A settled game: the payouts list each golfer's net total from its challenge results.
            Api.Replies["/api/v2/scoring/sideGames/501"] = Ok("{\"CasualPlaySideGameId\":501,\"SideGameTemplateVariantId\":12,\"SideGameTemplateName\":\"Skins\",\"Stages\":[]," +
                "\"ChallengeResults\":[{\"TotalDistributions\":[{\"CustomerDetails\":{\"FirstName\":\"Ann\",\"LastName\":\"Lee\"},\"NetTotal\":{\"Amount\":-7.5}}]}]}");
            var scorecard = new RoundScorecard
            {
                CourseName = "Pines",
                Scorecards = new List<PlayerScorecard> { new PlayerScorecard { PlayerRoundDetail = new PlayerRoundDetail { PlayerRoundId = 31, SharedScorecardId = 44 } } }
            };
            try
            {
                var app = StartAndroid();
                Locator.Get<ICoursePlayDataContainer>().Put(scorecard, "RoundScorecardKey", true);
                app.StartActivity(new Intent(app, typeof(RoundScorecardConfirmationActivity)));

                Assert.Contains("TextView #title_label \"Pines\"", ScreenShowing("#firstView"));
                var confirmation = (RoundScorecardConfirmationActivity)ActivityThread.CurrentActivity;
                var tabs = confirmation.FindViewById<TabLayout>(CyleRa.Compete.Droid.Resource.Id.confirmation_tabLayout);
                Assert.Equal("Payouts", tabs.GetTabAt(2).Text);
                tabs.GetTabAt(2).Select();
                var payouts = ScreenShowing("PAYOUTS");
                Assert.Contains("\"PAYOUTS\"", payouts);
                Assert.Contains("#payoutNameTextView \"A. Lee\"", ScreenShowing("A. Lee"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}

using System.Collections.Generic;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.Views;
using Cylera.Mobile.Services.Authentication.Models;
using Xunit;

namespace Tests.CoursePlayDroid
{
    public class GameDetailTextsTests
    {
        [Fact]
        public void GameDetailRowsNameTheTrackedStatsAndTheTeams()
        {
            var settings = new ScoringSettings();
            Assert.Equal("Putts, Fairways, Greens", RoundSetupResource.TrackingDimensions(settings));
            settings.ToggleTrackingSelect(1);
            settings.ToggleTrackingSelect(4);
            Assert.Equal("Putts, Greens, Bunkers", RoundSetupResource.TrackingDimensions(settings));

            var friends = new List<Friend> { new Friend { Id = 7, Name = "Ann" }, new Friend { Id = 8, Name = "Bob" }, new Friend { Id = 9, Name = "Joe" } };
            var teams = RoundSetupResource.TeamStructure(new UserProfile { FirstName = "Sam" }, new User { Id = 3 }, friends, new List<int> { 3, 8 });
            Assert.Equal("Teams", teams.Item1);
            Assert.Equal("Sam & Bob vs Ann & Joe", teams.Item2);
        }

        [Fact]
        public void ScoreToParReadsEvenOverAndUnder()
        {
            Assert.Equal("E", GolferSummaryViewUtil.ToParText(0));
            Assert.Equal("+2", GolferSummaryViewUtil.ToParText(2));
            Assert.Equal("-1", GolferSummaryViewUtil.ToParText(-1));
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Features.DebugAnalytics;
using CyleRa.Compete.Services.Analytics.Developer;
using CyleRa.Compete.Services.Analytics.Interfaces;
using CyleRa.Compete.Services.Analytics.Models;
using Host;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// The developer's analytics logs: while recording is on, the events the app reports are
    /// listed on the logs screen.
    /// </summary>
    [Collection("CompeteLocator")]
    public class AnalyticsLogsTests
    {
        [Fact]
        public void AReportedScreenIsListedOnTheLogsScreenWhileRecording()
        {
            var app = AppHost.CreateApplication("compete", AppHost.FindRoot(), Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N")));
            try
            {
                var logs = Locator.Get<IAnalyticsDebugLogsService>();
                logs.SetRecording(true);
                Locator.Get<IAnalyticsService>().ReportEvent(new ScreenEvent("Leaderboard"));
                logs.SetRecording(false);
                Locator.Get<IAnalyticsService>().ReportEvent(new ScreenEvent("Scorecard"));

                AnalyticsLogsFragment.Show(app);
                var screen = "";
                var clock = Stopwatch.StartNew();
                while (!screen.Contains("Leaderboard") && clock.Elapsed < TimeSpan.FromSeconds(10))
                {
                    ActivityThread.RunUntilIdle();
                    screen = ActivityThread.DumpScreen();
                }

                Assert.StartsWith("CyleRa.Compete.Droid.Base.InstantFragmentActivity", screen);
                Assert.Contains("Leaderboard", screen);
                Assert.DoesNotContain("Scorecard", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}

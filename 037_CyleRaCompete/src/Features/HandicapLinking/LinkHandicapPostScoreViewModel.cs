using System;
using System.Linq;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.HandicapSync;
using CyleRa.Compete.Services.HandicapSync.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Features.HandicapLinking
{
    /// <summary>
    /// Posts a finished round to the handicap index with the round type the user picks (home by
    /// default; tournament only for a round linked to a competition).
    /// </summary>
    public class LinkHandicapPostScoreViewModel : BaseViewModel
    {
        protected ILinkHandicapPostScoreViewManager ViewManager { get; }

        protected IHandicapSyncService HandicapSyncService { get; }

        public PlayerRoundDetail Round { get; protected set; }

        public ScoreType ScoreType { get; set; } = ScoreType.Home;

        public bool HasCompetition => Round?.LinkedCompetitions?.Any() == true;

        public LinkHandicapPostScoreViewModel(ILinkHandicapPostScoreViewManager viewManager)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            HandicapSyncService = Locator.Get<IHandicapSyncService>();
        }

        public void Initialize(PlayerRoundDetail round)
        {
            Round = round;
            ViewManager.UpdateUI(CreateSubmissionInfo(round));
        }

        /// <summary>
        /// Front and back are the gross strokes of holes 1-9 and 10-18; the total is the round's
        /// own when it has one.
        /// </summary>
        public static PlayerRoundSubmissionInfo CreateSubmissionInfo(PlayerRoundDetail round)
        {
            var holes = round.Holes ?? new System.Collections.Generic.List<PlayerRoundHole>();
            var front = holes.Where(h => h.HoleNumber <= 9).Sum(h => h.GrossStrokes);
            var back = holes.Where(h => h.HoleNumber > 9).Sum(h => h.GrossStrokes);
            var profile = round.CustomerProfiles?.FirstOrDefault(p => p.CustomerId == round.PlayerCustomerId);

            return new PlayerRoundSubmissionInfo
            {
                Name = round.PlayerDisplayName,
                Initials = round.PlayerDisplayName?.Initials(),
                ProfileImageUri = profile?.AvatarUri,
                CourseName = round.GolfCourse?.DisplayName ?? round.GolfCourse?.CourseName,
                FrontScore = front,
                BackScore = back,
                TotalScore = round.TotalGrossStrokes ?? front + back,
                TeeMarker = round.TeeMarkerInfo?.TeeMarker,
                CourseRating = round.TeeMarkerInfo?.CourseTotalRating ?? round.CourseRatingFrontNine + (round.CourseRatingBackNine ?? 0),
                CourseSlope = round.TeeMarkerInfo?.CourseTotalSlope ?? round.CourseSlopeFrontNine
            };
        }

        /// <summary>
        /// On success the screen's completion action runs and the sheet closes; on failure the
        /// error shows and the post button comes back.
        /// </summary>
        public void PostScore()
        {
            ExecuteLoadingTask(async () =>
            {
                try
                {
                    await HandicapSyncService.PostScoreAsync(Round.PlayerRoundId, ScoreType);
                    RunOnUiThread(() =>
                    {
                        ViewManager.InvokeAction();
                        ViewManager.DismissBottomSheet();
                    });
                }
                catch (Exception e)
                {
                    ViewManager.EnablePostButton();
                    HandleError(e);
                }
            });
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.Scoring;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// Texts shared by the course-play screens.
    /// </summary>
    public static class CoursePlayModuleResource
    {
        public static string AcknowledgeDialogAction = "OK";
        public static string CancelAction = "Cancel";
        public static string SetAction = "Set";
        public static string ErrorActionClose = "Close";
        public static string ErrorNoInternet = "No internet connection. Please try again when you are online.";
        public static string ErrorUnknown = "Something went wrong. Please try again.";
        public static string SettingsScreenTitle = "GPS Settings";
        public static string StatsScreenTitle = "Stats";
        public static string UnitOfMeasure = "Unit of Measure";
        public static string UnitOfMeasureSubText = "Distances on the course are shown in this unit";
        public static string AverageDrivingDistance = "Average Driving Distance";
        public static string AverageDrivingDistanceSubText = "Used to place the target on the hole map";
        public static string AverageDrivingDistanceInputHint = "Distance";
        public static string EnterAverageDrivingDistance = "Enter your average driving distance";
        public static string SearchCourses = "Search Courses";
        public static string NoCourseNearby = "No GPS course nearby";
        public static string ScorecardsDescription = "Your scored rounds";
        public static string StatsDescription = "Your scoring statistics";
        public static string SettingsDescription = "Units and driving distance";

        public static string UnitMeasurementText(UnitMeasurement unit) => unit == UnitMeasurement.Meters ? "Meters" : "Yards";

        public static string AverageDrivingDistanceText(int distance, string unitText) => $"{distance} {unitText}";

        /// <summary>
        /// A golfer without a handicap shows none.
        /// </summary>
        public static string HandicapLabel(double? handicap) =>
            handicap.HasValue ? $"HCP {handicap.Value.ToString("0.0", CultureInfo.CurrentCulture)}" : string.Empty;
    }

    public static class EditGolferResource
    {
        public static string AcknowledgeAction = "OK";
        public static string CancelAction = "Cancel";
        public static string ClearAction = "Clear";
        public static string SaveAction = "Save";
        public static string SelectAction = "Select";
        public static string SetAction = "Set";
        public static string EditGolferScreenTitle = "Edit Golfer";
        public static string ManageGolfersScreenTitle = "Manage Golfers";
        public static string HandicapIndex = "Handicap Index";
        public static string SetHandicapTitle = "Set Handicap";
        public static string HandicapValueExplanation = "Your handicap index is used to give you strokes on the hardest holes.";
        public static string NameRequired = "Enter the golfer's name.";
        public static string EmailInvalid = "Enter a valid email address or leave it empty.";
        public static string InformationHeader = "Information";
        public static string GenderHeader = "Gender";
        public static string NameHint = "Name";
        public static string EmailHint = "Email (optional)";
        public static string MaleOption = "Male";
        public static string FemaleOption = "Female";

        public static string MaximumGolfersInPlay(int maxPlayers) => $"A round can have at most {maxPlayers} golfers.";

        /// <summary>
        /// The handicap slider works in tenths, so 123 reads 12.3; no value reads empty.
        /// </summary>
        public static string ConvertEditingHandicap(int? tenths) => tenths.HasValue ? (tenths.Value / 10.0).ToString("0.0", CultureInfo.CurrentCulture) : string.Empty;

        public static string SetHandicapLabel(double? handicap) =>
            handicap.HasValue ? handicap.Value.ToString("0.0", CultureInfo.CurrentCulture) : SetHandicapTitle;
    }

    public static class GpsScoringResource
    {
        public static string Hit = "Hit";
        public static string Green = "Green";
        public static string EnableGrantLocationForGpsMap = "Allow location access to see your distances on the hole map.";

        /// <summary>
        /// What the scoring sheet stores for a fairway; the index is the picker position.
        /// </summary>
        public static List<string> FairwayOptions = new List<string> { "Left", Hit, "Right", "Short", "Long" };

        public static string StrokeNotPlayedValue = "-";
        public static int DefaultPuttCount = 2;
        public static int MaxStrokeCount = 12;
        public static int MaxPuttCount = 6;
        public static int MaxBunkerCount = 6;
        public static int MaxPenaltiesCount = 6;
        public static string EndRound = "End Round";
        public static string SaveRound = "Save Round";
        public static string SaveRoundTitle = "Save Round";
        public static string SaveRoundMessage = "Save this round to your scorecards? Holes of an unfinished nine are left out.";
        public static string DiscardRoundTitle = "End Round";
        public static string DiscardRoundMessage = "Finish nine holes to save a round. End this round without saving?";
        public static string CancelAction = "Cancel";
        public static string NoRoundInProgress = "There is no round in progress.";
        public static string GreenFront = "Front";
        public static string GreenCenter = "Center";
        public static string GreenBack = "Back";

        public static string HoleNumber(int holeNumber) => $"Hole {holeNumber}";
        public static string HoleOfCount(int holeCount) => $"of {holeCount}";
        public static string Par(int par) => $"Par {par}";
        public static string Handicap(int handicap) => $"HCP {handicap}";
    }

    public static class RoundSetupResource
    {
        public static string AddGolfer = "Add Golfer";
        public static string NewGolfer = "New Golfer";
        public static string Golfers = "Golfers";
        public static string AddToFavorites = "Add to Favorites";
        public static string AllowPickups = "Allow Pickups";
        public static string Carryovers = "Carryovers";
        public static string ContinueAction = "Continue";
        public static string StartRound = "Start Round";
        public static string SelectCourseAction = "Select Course";
        public static string CourseDetailScreenTitle = "Course Details";
        public static string RoundDetailScreenTitle = "Round Details";
        public static string GameDetailScreenTitle = "Game Details";
        public static string DefineAllPlayerHandicap = "Set a handicap for every golfer to use handicap scoring.";
        public static string ErrorScorecardsNotAvailable = "The scorecard of this course is not available.";
        public static string ErrorTeamsNotDefined = "Choose the teams before starting the round.";
        public static string LocationNotEnabledMessage = "Turn on location services to find courses near you.";
        public static string RoundDetailLoginRequiredAction = "Log In";
        public static string RoundDetailLoginRequiredMessage = "Log in or create an account to score a round.";
        public static string RoundDetailCreateAccountAction = "Create Account";
        public static string RoundDetailNoScoringAccount = "Your scoring account is not ready yet. Please try again.";
        public static string RoundDetailServerErrorAction = "Try Again";
        public static string HandicapPercentage = "Handicap Percentage";
        public static string HandicapScoring = "Handicap Scoring";
        public static string ScoringType = "Scoring Type";
        public static string SelectTeam1 = "Select Team 1";
        public static string SkinValue = "Skin Value";
        public static string StartingHole = "Starting Hole";
        public static string StatTracking = "Stat Tracking";
        /// <summary>
        /// The teams row: team 1 (the ids picked) against the rest, e.g. "You & Ann vs Bob & Joe".
        /// </summary>
        public static Func<UserProfile, User, IList<Friend>, IList<int>, Tuple<string, string>> TeamStructure = (cyleRaUser, scoringUser, friends, team1UserIds) =>
        {
            var golfers = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(scoringUser?.Id ?? 0, cyleRaUser?.FirstName) };
            golfers.AddRange((friends ?? new List<Friend>()).Select(f => new KeyValuePair<int, string>(f.Id, f.Name)));
            var team1 = golfers.Where(g => team1UserIds.Contains(g.Key)).Select(g => g.Value);
            var team2 = golfers.Where(g => !team1UserIds.Contains(g.Key)).Select(g => g.Value);
            return new Tuple<string, string>(Teams, $"{string.Join(" & ", team1)} vs {string.Join(" & ", team2)}");
        };
        public static string Teams = "Teams";
        public static string TeeBox = "Tee Box";
        /// <summary>
        /// In the order of the settings' tracking rows: putts, fairways, greens, penalties, bunkers.
        /// </summary>
        public static IList<string> TrackingOptions = new List<string> { "Putts", "Fairways", "Greens", "Penalties", "Bunkers" };

        /// <summary>
        /// The tracked statistics named one after the other, e.g. "Putts, Greens"; "None" when none is tracked.
        /// </summary>
        public static Func<ScoringSettings, string> TrackingDimensions = settings =>
        {
            var tracked = TrackingOptions.Where((option, row) => settings.IsTrackingSelected(row)).ToList();
            return tracked.Count == 0 ? "None" : string.Join(", ", tracked);
        };
        public static string ParLabel = "Par";
        public static string HolesLabel = "Holes";
        public static string YardageLabel = "Yardage";
        public static string SlopeLabel = "Slope";
        public static string RatingLabel = "Rating";

        public static string CourseDetailAddress(string address) => address ?? string.Empty;

        public static string RoundDetailSelectedHole(int holeNumber) => $"Hole {holeNumber}";

        public static string RoundDetailTeeLength(int yards) => $"{yards} yds";
    }

    public static class ScorecardHistoryResource
    {
        public static string ScorecardHistoryScreenTitle = "Scorecards";
        public static string DeleteScorecardTitle = "Delete Scorecard";
        public static string ConfirmDeleteScorecardMessage = "Are you sure you want to delete this scorecard?";
        public static string DeleteAction = "Delete";
        public static string NoRoundsScoredTitle = "No Scorecards";
        public static string NoRoundsScoredMessage = "Rounds you score with GPS will show up here.";
        public static string NoRoundsScoredAction = "Start a Round";
        public static string ResumeScoredTitle = "Resume Round";
        public static string LoginToViewScorecardsTitle = "Log In";
        public static string LoginToViewScorecardsMessage = "Log in to see your scorecards.";
        public static string LoginToViewScorecardsAction = "Log In";
    }
}

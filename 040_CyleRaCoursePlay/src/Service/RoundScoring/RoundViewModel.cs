using System;
using System.Collections.Generic;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Scoring.Score;

namespace CyleRa.CoursePlay.Service.RoundScoring
{
    /// <summary>
    /// The round being played on the GPS screen: hole navigation, scores, distances to the green
    /// and ending the round.
    /// </summary>
    public class RoundViewModel : IDisposable
    {
        /// <summary>
        /// A map target dropped this close to the green centre (in the round's unit) snaps onto it.
        /// </summary>
        public static double SnapToGreenDistance = 10;

        private readonly IRoundScoringService roundScoringService;
        private readonly IRoundViewManager viewManager;
        private readonly ICoursePlayCache cache;
        private readonly CoordinatesLocationService locationService;

        protected RoundViewModel(IRoundScoringService roundScoringService, IRoundViewManager viewManager, ICoursePlayCache cache, CoordinatesLocationService locationService)
        {
            this.roundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
            this.locationService = locationService;
        }

        public static RoundViewModel GetInstance(IRoundScoringService roundScoringService, IRoundViewManager viewManager, ICoursePlayCache cache, CoordinatesLocationService locationService)
            => new RoundViewModel(roundScoringService, viewManager, cache, locationService);

        public RoundGame Round { get; private set; }

        public DistanceUnit DistanceUnit { get; private set; } = DistanceUnit.Yards;

        /// <summary>
        /// Loads the round in progress with the saved unit and last hole.
        /// </summary>
        public async void Start()
        {
            viewManager.IsBusy(true);
            try
            {
                Round = await roundScoringService.ResumeRoundAsync();
                if (Round == null)
                {
                    viewManager.OnRoundActionFail(new InvalidOperationException(GpsScoringResource.NoRoundInProgress));
                    return;
                }

                var unit = await cache.GetUnitMeasurementAsync();
                DistanceUnit = unit == UnitMeasurement.Meters ? DistanceUnit.Meters : DistanceUnit.Yards;
                Round.LastHoleNumberViewed = await cache.GetLastHoleNumberViewedAsync();
                viewManager.OnRoundLoaded(Round);
                viewManager.EndRoundButtonText = GpsScoringResource.EndRound;
                viewManager.OnInitialized();
            }
            catch (Exception ex)
            {
                viewManager.OnError(ex);
            }
            finally
            {
                viewManager.IsBusy(false);
            }
        }

        /// <summary>
        /// Keeps the hole shown and updates the hole texts and navigation.
        /// </summary>
        public async void SaveLastHoleNumberViewed(int holeNumber)
        {
            Round.LastHoleNumberViewed = holeNumber;
            viewManager.SetHoleNumberText(GpsScoringResource.HoleNumber(holeNumber), GpsScoringResource.HoleOfCount(Round.HoleCount));
            viewManager.HoleParText = GpsScoringResource.Par(Round.GetHolePar(holeNumber));
            viewManager.HoleHandicapText = GpsScoringResource.Handicap(Round.GetHoleHandicap(holeNumber));
            viewManager.EnableHoleNavigation(holeNumber > 1, holeNumber < Round.HoleCount);
            viewManager.SaveRoundButtonText = Round.IsMainPlayerScorecardComplete ? GpsScoringResource.SaveRound : null;
            try
            {
                await cache.SaveLastHoleNumberViewedAsync(holeNumber);
            }
            catch (Exception ex)
            {
                viewManager.OnError(ex);
            }
        }

        public async void SaveScoresPerHoleAndId(int holeNumber, int playerId, int? strokes, int? putts, string fairway, int? bunkers, int? penalties)
        {
            Round.SetScoresPerHoleAndId(holeNumber, playerId, strokes, putts, fairway, bunkers, penalties);
            viewManager.SaveRoundButtonText = Round.IsMainPlayerScorecardComplete ? GpsScoringResource.SaveRound : null;
            try
            {
                await roundScoringService.SaveRoundAsync(Round);
            }
            catch (Exception ex)
            {
                viewManager.OnError(ex);
            }
        }

        /// <summary>
        /// A round with nine holes done for everyone may be saved; any other round can only be
        /// ended without saving.
        /// </summary>
        public void EndRound()
        {
            if (Round.IsAllScorecardsNineHolesComplete)
            {
                viewManager.SaveRoundPopUp(GpsScoringResource.SaveRoundTitle, GpsScoringResource.SaveRoundMessage,
                    GpsScoringResource.SaveRound, GpsScoringResource.CancelAction, save => { if (save) EndRoundAsync(true); });
            }
            else
            {
                viewManager.CancelRoundPopUp(GpsScoringResource.DiscardRoundTitle, GpsScoringResource.DiscardRoundMessage,
                    GpsScoringResource.CancelAction, GpsScoringResource.EndRound, () => EndRoundAsync(false));
            }
        }

        private async void EndRoundAsync(bool save)
        {
            viewManager.IsBusy(true);
            try
            {
                await roundScoringService.EndRoundAsync(Round, save);
                viewManager.OnRoundEnded();
            }
            catch (Exception ex)
            {
                viewManager.OnSavingRoundError(ex);
            }
            finally
            {
                viewManager.IsBusy(false);
            }
        }

        public HoleFeaturesInfo GetHoleFeatureCoordinates(int holeNumber)
        {
            HoleFeatureCoordinates hole = null;
            if (Round?.CourseInformation?.FeatureCoordinatesByHole?.TryGetValue(holeNumber, out hole) != true || hole == null)
                return null;
            return hole as HoleFeaturesInfo ?? new HoleFeaturesInfo
            {
                HoleNumber = hole.HoleNumber,
                GreenFront = hole.GreenFront,
                GreenCenter = hole.GreenCenter,
                GreenBack = hole.GreenBack,
                TeeDefault = hole.TeeDefault,
                FairwayCenter = hole.FairwayCenter,
                Features = hole.Features,
            };
        }

        /// <summary>
        /// Where the golfer plays from: the current position, or the tee before a position is known.
        /// </summary>
        public GeoCoordinate GetHoleShotLocation(int holeNumber)
        {
            return locationService?.LastKnownLocation ?? GetHoleFeatureCoordinates(holeNumber)?.TeeDefault?.GeoCoordinate ?? new GeoCoordinate();
        }

        /// <summary>
        /// Distances from the shot location to the front, centre and back of the green and to
        /// the hole's other named points.
        /// </summary>
        public IList<DistanceFeature> GetDistanceFeatures(int holeNumber)
        {
            var result = new List<DistanceFeature>();
            var hole = GetHoleFeatureCoordinates(holeNumber);
            if (hole == null)
                return result;

            var shot = GetHoleShotLocation(holeNumber);
            void Add(string label, LatLng position)
            {
                if (position == null)
                    return;
                result.Add(new DistanceFeature
                {
                    Label = label,
                    Position = position,
                    DistanceUnit = DistanceUnit,
                    Distance = Math.Round(GeoUtil.Distance(shot.Lat, shot.Lon, position.Lat, position.Lng, DistanceUnit)),
                });
            }

            Add(GpsScoringResource.GreenBack, hole.GreenBack);
            Add(GpsScoringResource.GreenCenter, hole.GreenCenter);
            Add(GpsScoringResource.GreenFront, hole.GreenFront);
            foreach (var feature in hole.Features ?? new List<NameLatLng>())
                Add(feature.Name, feature.LatLng);
            return result;
        }

        /// <summary>
        /// The map target: the green centre when it is within the golfer's driving distance,
        /// else the point that far along the line from the shot location to the green.
        /// </summary>
        public GeoCoordinate CalculateHoleCenterCoordinates(int holeNumber)
        {
            var green = GetHoleFeatureCoordinates(holeNumber)?.GreenCenter;
            var shot = GetHoleShotLocation(holeNumber);
            if (green == null)
                return shot;

            var toGreen = GeoUtil.Distance(shot.Lat, shot.Lon, green.Lat, green.Lng, DistanceUnit.Yards);
            var drive = (double)cache.AverageDrivingDistance;
            if (toGreen <= drive || toGreen <= 0)
                return green.GeoCoordinate;

            var part = drive / toGreen;
            return new GeoCoordinate(shot.Lat + (green.Lat - shot.Lat) * part, shot.Lon + (green.Lng - shot.Lon) * part);
        }

        public static bool ShouldSnapToGreenCenter(GeoCoordinate greenCenter, GeoCoordinate proposedCenter, out GeoCoordinate adjustedCenter)
        {
            if (greenCenter != null && proposedCenter != null &&
                GeoUtil.Distance(greenCenter.Lat, greenCenter.Lon, proposedCenter.Lat, proposedCenter.Lon, DistanceUnit.Yards) <= SnapToGreenDistance)
            {
                adjustedCenter = greenCenter;
                return true;
            }

            adjustedCenter = proposedCenter;
            return false;
        }

        public void Dispose()
        {
            if (locationService != null)
                locationService.CoordinatesListener = null;
        }
    }
}

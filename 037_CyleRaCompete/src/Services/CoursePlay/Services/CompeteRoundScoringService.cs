/*
 * Adds competition-specific steps to the base round scoring service. Before a competition round
 * starts, the device must be within 3 miles of the selected course. After a round starts, the
 * chosen starting hole is written to the cache. Before a round is finalized, scores on incomplete
 * nines are reset. Competition errors that forbid scoring end the round in the background.
 * StartPlayerRound unwraps a location failure from the base RoundScoringException, so callers can
 * catch LocationVerifyException directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Services.ScoringEngine.Services;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Compete.Device.Services.Interfaces;

namespace CyleRa.Compete.Services.CoursePlay.Services
{
    public class CompeteRoundScoringService : RoundScoringService, ICompeteRoundScoringService
    {
        /// <summary>
        /// Compared against the course distance after Units.MetersToMiles has converted it from
        /// meters.
        /// </summary>
        protected const int CourseLocationRadiusThreshold = 3; // in miles
        /// <summary>
        /// Casts the base class's cache to the compete interface. The result is null if that cache
        /// does not implement it.
        /// </summary>
        protected ICompeteRoundScoringCache CompeteRoundScoringCache => RoundScoringCache as ICompeteRoundScoringCache;
        protected IDeviceLocationManager LocationManager { get; }

        public CompeteRoundScoringService(
            ICompeteRoundScoringCache roundScoringCache,
            IRoundStartService roundStartService,
            IPlayerRoundsService roundsService,
            ICompetitionsService competitionsService,
            ICompetitionEntriesService entriesService,
            IDeviceLocationManager locationManager) :
            base(roundScoringCache, roundStartService, roundsService, competitionsService, entriesService)
        {
            LocationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));
        }

        /// <summary>
        /// Calls the factory on every read, so each access returns a fresh provider built around
        /// this service.
        /// </summary>
        public IScoresGamesProvider ScoresGamesProvider => ScoresGamesProviderFactory.Create(this);

        /// <summary>
        /// Validation runs only when the round game has a competition, so a round without one
        /// passes without any check.
        /// </summary>
        public async Task ValidateCompetitionRound()
        {
            var roundGame = await GetRoundGame();
            if (roundGame?.Competition != null)
            {
                var competitionInfo = await GetCompetitionInfo(roundGame.Competition);
                ValidateCompetitionInfo(competitionInfo);
            }
        }

        public override async Task StartPlayerRound(IRoundSetupService roundSetupService)
        {
            try
            {
                await base.StartPlayerRound(roundSetupService);
            }
            catch (RoundScoringException ex)
            {
                // Only a location failure is unwrapped. Any other RoundScoringException is
                // rethrown unchanged.
                if (ex.InnerException is LocationVerifyException)
                {
                    throw (ex.InnerException as LocationVerifyException);
                }

                throw ex;
            }
        }

        protected override async Task CompetitionRoundWillStart(IRoundSetupService roundSetupService)
        {
            await base.CompetitionRoundWillStart(roundSetupService);
            // Runs after the base checks. A failure throws LocationVerifyException, which stops
            // the start.
            await VerifyCompetitionLocation(roundSetupService.SelectedGolfCourse);
        }

        protected override async Task PlayerRoundDidStart(IRoundSetupService roundSetupService)
        {
            await base.PlayerRoundDidStart(roundSetupService);
                        
            // Only compete setup services carry a starting hole. With any other setup service the
            // cached hole is left unchanged.
            if (roundSetupService is ICompeteRoundSetupService competeSetupService)
            {
                await CompeteRoundScoringCache.SetCurrentHoleNumber(competeSetupService?.StartingHole);
            }
        }

        protected override async Task<PlayerRound> FinalizePlayerRound(PlayerRound playerRound, CompetitionDetail competition)
        {
            // The trim runs before the base finalization, so the reset holes are cleared before
            // the round is finalized.
            await TrimPartialPlayerRoundIfNeeded(playerRound);
            var result = await base.FinalizePlayerRound(playerRound, competition);
            return result;
        }

        protected override async Task ClearRoundScoringCache()
        {
            // Clears the compete-specific hole first, then lets the base clear the rest of the
            // cache.
            await CompeteRoundScoringCache.SetCurrentHoleNumber(null);
            await base.ClearRoundScoringCache();
        }

        protected override void OnEndPlayerRoundException(Exception e)
        {
            base.OnEndPlayerRoundException(e);

            HandleRoundError(e);
        }

        protected override void OnUpdateRoundScoreException(Exception e)
        {
            base.OnUpdateRoundScoreException(e);

            HandleRoundError(e);
        }

        /// <summary>
        /// Only ScoringNotPermitted and InvalidEntry end the round. EndPlayerRound(false) is
        /// started on the thread pool and not awaited, so this handler returns before the round has
        /// ended.
        /// </summary>
        protected void HandleRoundError(Exception e)
        {
            if (e is CompetitionException)
            {
                var compEx = (CompetitionException)e;
                if (compEx.Error == CompetitionError.ScoringNotPermitted ||
                    compEx.Error == CompetitionError.InvalidEntry)
                {
                    // End round Game, we cannot update scores
                    Task.Run(()=> EndPlayerRound(false));
                }
            }
        }

        /// <summary>
        /// Does nothing unless at least one nine is complete, and then resets the holes of the nine
        /// that is not complete. For example, an 18-hole round with the front nine done and the
        /// back nine not done resets holes 10 to 18.
        /// </summary>
        protected async Task TrimPartialPlayerRoundIfNeeded(PlayerRoundDetail playerRound)
        {
            var nineHolesScoringInfo = playerRound.GetNineHoleScoringInfo();
            if (nineHolesScoringInfo.OutScoresComplete || nineHolesScoringInfo.InScoresComplete)
            {
                // Get rid of non-scoring holes during round. We need to do this because we extended back the number of hole's played for a 9-hole round.
                var roundHoles = playerRound.NumberOfHoles;
                // Caps the front range at 9. A 6-hole round, for example, has front holes 1 to 6,
                // and its back-nine loop below adds nothing.
                var numFrontHoles = roundHoles > 9 ? 9 : roundHoles;
                var resetHolesRequest = new ResetHoleScoresRequest()
                {
                    Holes = new List<int>()
                };

                if (!nineHolesScoringInfo.OutScoresComplete)
                {
                    for (int i = 1; i <= numFrontHoles; i++)
                    {
                        resetHolesRequest.Holes?.Add(i);
                    }
                }

                if (!nineHolesScoringInfo.InScoresComplete)
                {
                    for (int i = 10; i <= roundHoles; i++)
                    {
                        resetHolesRequest.Holes?.Add(i);
                    }
                }

                // When both nines are complete the list is empty, and no reset call is made.
                if (resetHolesRequest.Holes.Count > 0)
                {
                    await RoundsService.ResetPlayerRoundHoleScoresAsync(playerRound.PlayerRoundId, resetHolesRequest);
                }
            }
        }

        protected async Task VerifyCompetitionLocation(GolfCourse golfCourse)
        {
            try
            {
                Coordinate? myLocation = null;
                Coordinate? courseCoordinate = null;
                // A course without a GeoCoordinate leaves courseCoordinate null, and the check
                // below then fails.
                if (golfCourse?.GeoCoordinate != null)
                {
                    var lat = golfCourse.GeoCoordinate.Lat;
                    var lon = golfCourse.GeoCoordinate.Lon;
                    courseCoordinate = new Coordinate()
                    {
                        Latitude = lat,
                        Longitude = lon
                    };
                }

                myLocation = await GetMyLocation();

                // If either position is missing, verification fails rather than being skipped.
                if (!myLocation.HasValue || !courseCoordinate.HasValue)
                    throw new LocationVerifyException();

                var distance = Coordinate.GetDistance(courseCoordinate.Value, myLocation.Value);
                var distanceInMiles = CyleRa.Compete.Library.Units.MetersToMiles(distance);
                // For example, a distance of 5,000 m is about 3.1 miles and fails, while 4,000 m
                // is about 2.5 miles and passes.
                if (distanceInMiles > CourseLocationRadiusThreshold)
                    throw new LocationVerifyException();
            }
            catch (LocationVerifyException ex) { throw ex; }
            catch (Exception ex) { throw new LocationVerifyException(ex); }
        }

        /// <summary>
        /// Returns null when the location manager returns no data, which makes verification fail.
        /// </summary>
        private async Task<Coordinate?> GetMyLocation()
        {
            LocationData locationData = await LocationManager.RequestLocation();
            return locationData?.Coordinate;
        }

    }
}

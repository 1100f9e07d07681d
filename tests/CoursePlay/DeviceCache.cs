using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service;

namespace Tests.CoursePlay
{
    // Keeps what course play stores on the device in memory; a missing scoring user or friends
    // list throws as the device cache does.
    class DeviceCache : ICoursePlayCache
    {
        public GuidScoringUser User;
        public ScoringUserIdFriends FriendsData;
        public RoundGame Round;
        public int LastHole = 1;
        public UnitMeasurement Unit = UnitMeasurement.Yards;
        public int AverageDrivingDistance { get; set; } = 230;

        public Task ClearScoringUserAsync() { User = null; return Task.CompletedTask; }
        public Task SaveScoringUserAsync(GuidScoringUser userData) { User = userData; return Task.CompletedTask; }
        public Task<GuidScoringUser> GetScoringUserAsync() => User != null ? Task.FromResult(User) : throw new KeyNotFoundException();
        public Task ClearScoringFriendsAsync() { FriendsData = null; return Task.CompletedTask; }
        public Task SaveScoringFriendsAsync(ScoringUserIdFriends data) { FriendsData = data; return Task.CompletedTask; }
        public Task<ScoringUserIdFriends> GetScoringFriendsAsync() => FriendsData != null ? Task.FromResult(FriendsData) : throw new KeyNotFoundException();
        public Task ClearSavedRoundAsync() { Round = null; return Task.CompletedTask; }
        public Task SaveRoundAsync(RoundGame round) { Round = round; return Task.CompletedTask; }
        public Task<RoundGame> LoadSavedRoundAsync() => Task.FromResult(Round);
        public Task SaveLastHoleNumberViewedAsync(int holeNumber) { LastHole = holeNumber; return Task.CompletedTask; }
        public Task<int> GetLastHoleNumberViewedAsync() => Task.FromResult(LastHole);
        public Task SaveUnitMeasurementAsync(UnitMeasurement um) { Unit = um; return Task.CompletedTask; }
        public Task<UnitMeasurement> GetUnitMeasurementAsync() => Task.FromResult(Unit);
        public Task SaveAverageDrivingDistanceAsync(int distance) { AverageDrivingDistance = distance; return Task.CompletedTask; }
        public Task<int> GetAverageDrivingDistanceAsync() => Task.FromResult(AverageDrivingDistance);
        public bool AppEnabled;
        public Task SetAppEnabled(bool isEnabled) { AppEnabled = isEnabled; return Task.CompletedTask; }
        public Task<bool> GetAppEnabled() => Task.FromResult(AppEnabled);
    }
}

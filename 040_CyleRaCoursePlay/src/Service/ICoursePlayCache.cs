using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.Scoring.Score;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// What course play keeps on the device: the scoring user, the scoring friends, the round in
    /// progress, the last hole viewed and the distance settings.
    /// </summary>
    public interface ICoursePlayCache
    {
        int AverageDrivingDistance { get; }

        Task ClearScoringUserAsync();
        Task SaveScoringUserAsync(GuidScoringUser userData);
        Task<GuidScoringUser> GetScoringUserAsync();

        Task ClearScoringFriendsAsync();
        Task SaveScoringFriendsAsync(ScoringUserIdFriends data);
        Task<ScoringUserIdFriends> GetScoringFriendsAsync();

        Task ClearSavedRoundAsync();
        Task SaveRoundAsync(RoundGame round);
        Task<RoundGame> LoadSavedRoundAsync();

        Task SaveLastHoleNumberViewedAsync(int holeNumber);
        Task<int> GetLastHoleNumberViewedAsync();

        Task SaveUnitMeasurementAsync(UnitMeasurement um);
        Task<UnitMeasurement> GetUnitMeasurementAsync();

        Task SaveAverageDrivingDistanceAsync(int distance);
        Task<int> GetAverageDrivingDistanceAsync();

        /// <summary>
        /// The app's last known enabled flag, read when the app config cannot be fetched.
        /// </summary>
        Task SetAppEnabled(bool isEnabled);
        Task<bool> GetAppEnabled();
    }

    /// <summary>
    /// The scoring backend's user kept for the app user with this guid.
    /// </summary>
    public class GuidScoringUser
    {
        public string Guid { get; set; }

        public User User { get; set; }
    }

    /// <summary>
    /// The scoring friends kept for one scoring user.
    /// </summary>
    public class ScoringUserIdFriends
    {
        public int UserId { get; set; }

        public IList<Friend> Friends { get; set; } = new List<Friend>();
    }
}

/*
 * IAchievementService implementation that ignores its profile, offset and limit arguments and
 * returns a new empty list on each call.
 */
using CyleRa.Compete.Achievements.Interfaces;
using CyleRa.Compete.Achievements.Model;
using CyleRa.Compete.Services.Analytics.Services;
using CyleRa.Compete.Theme;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using GOLF = Golf.Abstractions;


namespace CyleRa.Compete.Achievements.Services
{
    public class MockedAchievementService : IAchievementService
    {
        public Task<IList<Achievement>> GetAchivementsByUser(long profileId, int offset, int limit)
        {
            IList<Achievement> list = new List<Model.Achievement>();

            // Task.FromResult gives an already completed task, so awaiting callers continue at
            // once.
            return Task.FromResult(list);
        }
    }
}

/*
 * Pages through a user's achievements asynchronously, with an offset and a limit picking the slice
 * of results.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using CyleRa.Compete.Achievements.Model;

namespace CyleRa.Compete.Achievements.Interfaces
{
	public interface IAchievementService
	{
		Task<IList<Achievement>> GetAchivementsByUser(long profileId, int offset, int limit);
	}
}

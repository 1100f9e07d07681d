/*
 * Contract for a profile tab view that exposes the profile id it shows, shows busy state, and
 * refreshes scoring and achievements.
 */
using Cylera.Social.Model;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Account.ViewManagers
{	
	public interface ICompeteTabProfileViewManager : IBaseViewManager, IProgressViewManager
	{
		long ProfileId { get; }

		void OnNotAuthenticated();

		void UpdateScoringSummary();

		void UpdateAchievements();
	}
}

/*
 * Drives the rewards dashboard: it loads the signed-in user's rewards profile, derives points,
 * progress and the available rewards, and reports each step to the view manager. Initialize
 * subscribes to the authentication service's success, error and log-out events, each of which
 * reloads the dashboard, and Dispose removes those same handlers. ReloadDashboard runs its work on
 * a background task and uses a volatile flag to drop calls made while a reload is still running.
 * Within a reload, the authentication check comes first, then the profile and its filtered
 * rewards, and only after a successful profile load is the infographic passed on.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.Service;
using CyleRa.Mobile.Rewards.ViewManagers;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Mobile.Rewards.ViewModels
{
	public class RewardsDashboardViewModel : IDisposable
	{
		public class UserProfileNullException : Exception
		{
			public UserProfileNullException() : base()
			{

			}
		}

		public class RewardsProfileNullException : Exception
		{
			public RewardsProfileNullException() : base()
			{
				
			}
		}

		public class RewardsProgramInfographicUnavailableException : Exception
		{
			public RewardsProgramInfographicUnavailableException() : base()
			{

			}
		}

		private readonly IRewardsDashboardViewManager viewManager;

		private readonly IAuthenticationService authService;

		private readonly IRewardsService rewardsService;

		/// <summary>
		/// Set before the background task starts and cleared on each exit path of that task, both
		/// the not-authenticated return and the end after success or error.
		/// </summary>
		private volatile bool isReloadingDashboard;
		private volatile bool rewardsInfographicFetched;

		public bool AlwaysFetchRewardsInfographic { get; set; }

		public RewardsProfile RewardsProfile { get; private set; }

		public float RewardsPoints => (float)(RewardsProfile?.RewardsPoints ?? 0);

		public IList<RewardsItem> RewardsAvailable { get; set; }

		public int RewardsAvailableCount => RewardsAvailable?.Count ?? 0;

		public bool HasAvailableRewards => RewardsAvailableCount > 0;

		public string RewardsAvailableText =>
			RewardsAvailableCount == 1 ? RewardsModuleResource.RewardAvailable : RewardsModuleResource.RewardsAvailable;

		public float RewardsProgress
		{
			get
			{
				// Example: 300 points with 200 still needed gives a total of 500 and a progress of
				// 0.6. With no profile both values are 0, and the guard returns 0 instead of
				// dividing by zero.
				var totalRewardsPointsEarnedThisYear = RewardsPoints + (float)(RewardsProfile?.PointsToNextReward ?? 0L);
				if (totalRewardsPointsEarnedThisYear > 0.0f)
				{
					return RewardsPoints / totalRewardsPointsEarnedThisYear;
				}
				return 0.0f;
			}
		}

		public RewardsDashboardViewModel(IRewardsDashboardViewManager viewManager, IAuthenticationService authService, IRewardsService rewardsService)
		{
			this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
			this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
			this.rewardsService = rewardsService ?? throw new ArgumentNullException(nameof(rewardsService));
		}

		public void Initialize()
		{
			authService.AuthenticationSuccess += OnAuthenticationSuccess;
			authService.AuthenticationError += OnAuthenticationError;
			authService.LogOutSuccess += OnLogOutSuccess;

			viewManager.OnInitialized();
		}

		public void Dispose()
		{
			authService.AuthenticationSuccess -= OnAuthenticationSuccess;
			authService.AuthenticationError -= OnAuthenticationError;
			authService.LogOutSuccess -= OnLogOutSuccess;
		}

		public void ReloadDashboard()
		{
			if (isReloadingDashboard)
			{
				return;
			}
			isReloadingDashboard = true;
			// Task.Run moves the work to a thread-pool thread, so every view manager callback
			// below arrives off the caller's thread.
			Task.Run(async () =>
			{
				viewManager.IsBusy(true);
				try
				{
					if (!await authService.IsAuthenticated())
					{
						viewManager.OnNotAuthenticated();
						viewManager.IsBusy(false);
						isReloadingDashboard = false;
						return;
					}
					viewManager.OnIsAuthenticated();
					await GetRewardsProfile();
					// Reached only when the profile loaded without throwing.
					GetRewardsInfographic();
				}
				catch (Exception e)
				{
					// Also catches the null user and null rewards profile exceptions thrown below.
					// Execution then continues to reset the busy state and the reload flag.
					viewManager.OnError(e);
				}
				viewManager.IsBusy(false);
				isReloadingDashboard = false;
			});
		}

		public void GoToAvailableRewards()
		{
			viewManager.ShowAvailableRewards(RewardsAvailable);
		}
		
		public void GoToTermsAndConditions()
		{
			viewManager.ShowTermsAndConditions(RewardsModuleResource.TermsAndConditionsUrl);
		}

		private async Task<UserProfile> GetUserProfile()
		{
			var userProfile = await authService.GetUserProfileAsync();
			if (userProfile == null)
			{
				throw new UserProfileNullException();
			}
			return userProfile;
		}

		private async Task<RewardsProfile> GetRewardsProfile()
		{
			var userProfile = await GetUserProfile();
			// The rewards profile is looked up by the user's email address. It is stored in the
			// property before the null check, so a null result also clears the previous profile.
			RewardsProfile = await rewardsService.GetCustomerRewardsProfileAsync(userProfile.EmailAddress);
			if (RewardsProfile == null)
			{
				throw new RewardsProfileNullException();
			}
			ProcessRewardsProfileRewards();
			viewManager.OnRewardsProfileReceived(RewardsProfile);
			return RewardsProfile;
		}

		private void GetRewardsInfographic()
		{
			if (!rewardsInfographicFetched || AlwaysFetchRewardsInfographic)
			{
				// Passes a fixed image URL with a one-hour span to the view manager; nothing is
				// downloaded here.
				viewManager.OnRewardsProgramInfographicReceived(RewardsModuleResource.RewardsProgramInfographicImageUrl,
					TimeSpan.FromHours(1));
			}
		}
		
		// Process Rewards Profile
		// = = = = = = = = = = = = = = = = = = = = = = = =

		private void ProcessRewardsProfileRewards()
		{
			// "Available" rewards...
			// 1. Reward hasn't been used yet
			// 2. Reward is not expired
			var rewardsAvailable = new List<RewardsItem>();
			if (RewardsProfile?.Rewards != null)
			{
				foreach (var reward in RewardsProfile?.Rewards)
				{
					if (reward.WasUsed)
					{
						continue;
					}
					// A reward with no expiration date is left out rather than treated as never
					// expiring.
					if (!reward.ExpirationDate.HasValue)
					{
						continue;
					}
					// The comparison is against midnight today, so a reward expiring at any time
					// today still counts as available.
					if (reward.ExpirationDate.Value < DateTime.Today.Date)
					{
						continue;
					}
					rewardsAvailable.Add(reward);
				}
			}
			// Always replaced, so a profile with no rewards leaves an empty list rather than
			// keeping the previous one.
			RewardsAvailable = rewardsAvailable;
		}

		// Service Events
		// = = = = = = = = = = = = = = = = = = = = = = = =

		private void OnAuthenticationSuccess(object sender, AuthenticationSuccessEventArgs e)
		{
			ReloadDashboard();
		}

		private void OnAuthenticationError(object sender, AuthenticationErrorEventArgs e)
		{
			ReloadDashboard();
		}

		private void OnLogOutSuccess(object sender, LogOutSuccessEventArgs e)
		{
			ReloadDashboard();
		}
	}
}

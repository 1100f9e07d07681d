/*
 * Adapts the shared round game manager to the watch, where round data and scoring go through the
 * round service. Loading and score updates await the service, and hole changes are sent to it
 * without waiting. The service's events keep the manager in step with changes pushed from the
 * phone; they are registered in the constructor and removed in Dispose.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Services;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;

namespace CyleRa.Compete.WatchApp.Core.Services
{
	public class WatchRoundGameManager : BaseRoundGameManager, IWatchRoundGameManager
	{
		protected IWatchRoundService RoundService { get; }

		public WatchRoundGameManager(IWatchRoundService watchRoundService)
		{
			RoundService = watchRoundService ?? throw new ArgumentNullException(nameof(watchRoundService));
			RegisterEvents();
		}

		public override void Dispose()
		{
			base.Dispose();
			UnregisterEvents();
		}

		protected override async Task LoadRoundDataAsync()
		{
			_roundGame = await RoundService.GetRoundGame();
			// Starts on hole 1 only when no hole has been selected yet.
			_selectedHole ??= 1;
		}

		protected override void FinalizeHoleChange(int holeNumber)
		{
			// The hole change is sent in the background, so the caller does not wait for the send
			// to finish.
			Task.Run(async () =>
			{
				await RoundService.SetCurrentHole(holeNumber);
			});
		}

		protected override async Task PerformScoreUpdateAsync(ScoreUpdateRequest scoreUpdateRequest)
		{
			await RoundService.UpdateRoundScore(scoreUpdateRequest);
			// With WatchRoundService, UpdateRoundScore has already stored the returned game, so
			// this GetRoundGame returns it without a new request unless it was null.
			_roundGame = await RoundService.GetRoundGame();
		}

		#region Event Helpers

		protected void RegisterEvents()
		{
			RoundService.RoundGameUpdated += OnRoundGameUpdated;
			RoundService.CurrentHoleChanged += OnCurrentHoleChanged;
		}

		protected void UnregisterEvents()
		{
			RoundService.RoundGameUpdated -= OnRoundGameUpdated;
			RoundService.CurrentHoleChanged -= OnCurrentHoleChanged;
		}

		protected void ReloadRoundGame()
		{
			Task.Run(ReloadRoundGameAsync);
		}

		protected virtual async Task ReloadRoundGameAsync()
		{
			// With WatchRoundService, UpdateRoundGame stores the pushed game before raising the
			// event, so this returns it; if the pushed payload was null, the service asks the
			// phone instead.
			RoundGame = await RoundService.GetRoundGame();
			SelectedHole = _selectedHole;
		}

		private void OnRoundGameUpdated(object sender, WatchRoundGame e)
		{
			ReloadRoundGame();
		}

		private void OnCurrentHoleChanged(object sender, int currentHole)
		{
			SelectedHole = currentHole;
		}

		#endregion

		#region IWatchRoundGameManager Implementations

		public WatchRoundGame WatchRoundGame => RoundGame as WatchRoundGame;

		public async Task<RoundScorecard> GetRoundScorecard()
			{
			// Returns null when there is no round game or when the factory's result is not an
			// IRoundScorecardProvider.
			var scorecardProvider = RoundGame != null ?
				RoundScorecardProviderFactory.Create(RoundGame) as IRoundScorecardProvider : null;
			return scorecardProvider != null ? await scorecardProvider.GetRoundScorecard() : null;
			}
		#endregion

		#region IRoundGameManager Implementations

		public Task UpdatePlayerRoundAsync(int playerRoundId, CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring.EditPlayerRoundRequest request)
		{
			return Task.CompletedTask;
		}
		#endregion
	}
}

using System;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.ScoringEngine.Util
{
	/// <summary>
	/// Provides utility <see cref="IPlayerRoundsService"/> methods.
	/// </summary>
	public static class PlayerRoundServiceExtensions
	{
		/// <summary>
		/// Gets a <see cref="PlayerRounds"/>-instance associated with the indicated ID value.
		/// </summary>
		/// <param name="roundsService">The rounds service instance.</param>
		/// <param name="playerRoundId">The player round ID of interest.</param>
		/// <param name="competitionId">The competition ID to segment the round to.</param>
		/// <returns>A set of associated player rounds.</returns>
		public static async Task<PlayerRounds> GetPlayerRoundsAsync(
			this IPlayerRoundsService roundsService,
			int playerRoundId,
			int? competitionId = null)
		{
			var playerRound = await roundsService?.GetPlayerRoundDetailAsync(playerRoundId, competitionId);
			// An unknown ID raises ArgumentException rather than returning an empty set.
			if (playerRound == null)
			{
				throw new ArgumentException("`playerRoundId` does not correspond to a valid player round");
			}

			return await roundsService?.GetPlayerRoundsAsync(playerRound);
		}

		/// <summary>
		/// Gets a <see cref="PlayerRounds"/>-instance associated with the indicated <paramref name="playerRoundDetail"/>-value.
		/// </summary>
		/// <param name="roundsService">The rounds service instance.</param>
		/// <param name="playerRoundDetail">The player round value.</param>
		/// <returns>A set of associated player rounds.</returns>
		public static Task<PlayerRounds> GetPlayerRoundsAsync(
			this IPlayerRoundsService roundsService,
			PlayerRoundDetail playerRoundDetail)
		{
			// The detail is turned into a PlayerRound first so the overload below can build the
			// set from it.
			var playerRound = PlayerRoundFactory.Create(playerRoundDetail);
			return roundsService?.GetPlayerRoundsAsync(playerRound);
		}

		/// <summary>
		/// Gets a <see cref="PlayerRounds"/>-instance associated with the indicated <paramref name="playerRound"/>-value.
		/// </summary>
		/// <param name="roundsService">The rounds service instance.</param>
		/// <param name="playerRound">The player round value.</param>
		/// <returns>A set of associated player rounds.</returns>
		public static async Task<PlayerRounds> GetPlayerRoundsAsync(
			this IPlayerRoundsService roundsService,
			PlayerRound playerRound)
		{
			if (playerRound == null)
			{
				throw new ArgumentNullException(nameof(playerRound));
			}

			// The requested round is always in the result, even when it is not group scoring.
			var result = new PlayerRounds(playerRound);
			if (playerRound.IsGroupScoring() && playerRound.SharedScorecardId != null)
			{
				var sharedScorecard = await roundsService?.GetSharedScorecardAsync(playerRound.SharedScorecardId.Value);
				// The requested round is filtered out of the scorecard's rounds, so only the other
				// players' rounds are added alongside it.
				var localPlayerRounds = sharedScorecard?.PlayerRounds?
					.Where(x => x.PlayerRoundId != playerRound.PlayerRoundId)
					.AsPlayerRounds()?.ToList();

				// This list is null when the scorecard or its round list is missing.
				result.InsertOrUpdate(localPlayerRounds);
			}

			return result;
		}
	}
}

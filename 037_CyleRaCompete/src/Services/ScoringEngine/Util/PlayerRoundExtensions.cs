using System;
using System.Linq;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.ScoringEngine.Util
{
	/// <summary>
	/// Provides extension methods for <see cref="PlayerRoundDetail"/>.
	/// </summary>
	public static class PlayerRoundExtensions
	{
		/// <summary>
		/// Gets whether or not the given round is part of a group scoring session.
		/// </summary>
		/// <param name="playerRound">The player round instance.</param>
		/// <returns>A value indicating whether or not the provided round is part of a group scoring session.</returns>
		public static bool IsGroupScoring(this PlayerRoundDetail playerRound)
		{
			// A null round counts as not group scoring, so callers can test any round without
			// checking for null first.
			if (playerRound == null)
			{
				return false;
			}

			return playerRound.SharedScorecardId != null;
		}

		/// <summary>
		/// Gets whether the given round is considered the captain of its collection.
		/// </summary>
		/// <param name="playerRound">The player round instance.</param>
		/// <returns>A value indicating whether or not the provided round is considered a captain.</returns>
		public static bool IsCaptain(this PlayerRoundDetail playerRound)
		{
			if (playerRound == null)
			{
				throw new ArgumentNullException(nameof(playerRound));
			}

			// A round with no shared scorecard is never a captain, whatever its parent ID holds.
			if (!playerRound.IsGroupScoring())
			{
				return false;
			}

			var parentPlayerRoundId = playerRound.ParentPlayerRoundId;
			// A group round leads when it has no parent or is its own parent. For example, round
			// 42 with parent 42 is captain, but round 42 with parent 17 is not.
			return parentPlayerRoundId == null || playerRound.PlayerRoundId.Equals(parentPlayerRoundId.Value);
		}

		/// <summary>
		/// Gets a value indicating whether or not the specific round is a guest round
		/// </summary>
		/// <param name="playerRound">The player round in question.</param>
		/// <returns>A value indicating whether or not the specified player round is a guest</returns>
		public static bool IsGuest(this PlayerRoundDetail playerRound)
		{
			// Unlike IsCaptain, a null round is not rejected here and counts as a guest.
			if (playerRound == null)
			{
				return true;
			}

			// A round is a guest exactly when it carries no customer ID.
			return playerRound.PlayerCustomerId == null;
		}

		/// <summary>
		/// Gets the customer profile for the player round.
		/// </summary>
		/// <param name="playerRound">The player round in question.</param>
		/// <returns>The represented customer.</returns>
		public static CustomerBase GetMainCustomerProfile(this PlayerRoundDetail playerRound)
		{
			// Guid.Empty fills in for a missing customer ID, so the lookup below needs no separate
			// null branch.
			var mainCustomerId = playerRound?.PlayerCustomerId ?? Guid.Empty;
			CustomerBase mainCustomer = playerRound?.CustomerProfiles?.Where(x => x.CustomerId.Equals(mainCustomerId)).FirstOrDefault();

			// When no profile matches, a guest summary is built from the round's own name, gender,
			// handicap and email fields.
			if (mainCustomer == null)
			{
				// The customer doesn't exist (which is the case for guests).
				CommonTextUtil.GetNames(playerRound?.PlayerDisplayName, out var firstName, out var lastName);
				mainCustomer = new GuestProfileSummary
				{
					FirstName = firstName,
					LastName = lastName,
					Gender = playerRound.PlayerGender,
					HandicapValue = playerRound.PlayerRawHandicap,
					EmailAddress = playerRound.PlayerEmailAddress
				};
			}

			return mainCustomer;
		}

		/// <summary>
		/// Gets the approporiate display name for a player round.
		/// </summary>
		/// <param name="playerRound">The player round instance.</param>
		/// <returns>A string with the player's name.</returns>
		public static string GetPlayerName(this PlayerRoundDetail playerRound)
		{
			var playerDisplayName = playerRound?.PlayerDisplayName;
			// Null and empty display names both fall back to the profile's name.
			if (string.IsNullOrEmpty(playerDisplayName))
			{
				playerDisplayName = playerRound?.GetMainCustomerProfile()?.GetName();
			}

			// Never returns null, so the result can serve directly as a sort key.
			return playerDisplayName ?? string.Empty;
		}

		/// <summary>
		/// Converts a collection to a collection of <see cref="PlayerRound"/>s.
		/// </summary>
		/// <param name="collection">The collection to convert.</param>
		/// <returns>A collection of <see cref="PlayerRound"/> objects.</returns>
		public static System.Collections.Generic.IEnumerable<PlayerRound> AsPlayerRounds(
			this System.Collections.Generic.IEnumerable<PlayerRoundDetail> collection)
		{
			// The conversion is lazy, and Create runs for each item only when it is enumerated. A
			// null collection gives null, not an empty sequence.
			return collection?.Select(PlayerRoundFactory.Create);
		}

		/// <summary>
		/// Orders a collection of player rounds by their display name.
		/// </summary>
		/// <typeparam name="T">The type of the <see cref="PlayerRoundDetail"/> singleton/implementation.</typeparam>
		/// <param name="collection">The collection to order.</param>
		/// <returns>The ordered collection.</returns>
		public static System.Collections.Generic.IEnumerable<T> OrderedPlayerRounds<T>(
			this System.Collections.Generic.IEnumerable<T> collection)
			where T : PlayerRoundDetail
		{
			// OrderBy is stable, so rounds with equal names keep their input order. Rounds with no
			// name sort as empty strings, ahead of named ones.
			return collection?.OrderBy(GetPlayerName);
		}
	}
}

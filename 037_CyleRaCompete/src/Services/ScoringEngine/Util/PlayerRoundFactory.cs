using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using Newtonsoft.Json;

namespace CyleRa.Compete.Services.ScoringEngine.Util
{
	/// <summary>
	/// Provides a method to create objects of type <see cref="PlayerRound" />
	/// </summary>
	public static class PlayerRoundFactory
	{
		/// <summary>
		/// Creates a <see cref="PlayerRound"/> of a specific entity.
		/// </summary>
		/// <param name="playerRoundDetail">The player round detail.</param>
		/// <returns>A concrete a <see cref="PlayerRound"/>.</returns>
		public static PlayerRound Create(PlayerRoundDetail playerRoundDetail)
		{
			// An existing PlayerRound is returned as the same instance, so changes to the result
			// also reach the caller's object.
			if (playerRoundDetail is PlayerRound playerRound)
			{
				return playerRound;
			}

			// Other subtypes are copied by a JSON round trip, so only properties with matching
			// names carry over. No type metadata is written, and skipped nulls leave PlayerRound's
			// own defaults in place.
			var typeSerializer = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.None,
				NullValueHandling = NullValueHandling.Ignore
			};
			var json = JsonConvert.SerializeObject(playerRoundDetail, typeSerializer);
			return JsonConvert.DeserializeObject<PlayerRound>(json, typeSerializer);
		}
	}
}

/*
 * Fetches competition details and leaderboards from the paired phone. Each method wraps the
 * competition id in a CompetitionIdRequest, sends it over the session under its own command, waits
 * up to 30 seconds for the reply and returns one field of the reply's payload. Nothing is cached,
 * so every call makes a round trip.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Wearables.Interfaces;
using CyleRa.Compete.Services.Wearables.Models;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;

namespace CyleRa.Compete.WatchApp.Core.Services
{
	public class WatchCompetitionService : IWatchCompetitionService
	{
		protected IXPCSessionService Session { get; }

		public WatchCompetitionService(IXPCSessionService sessionService)
		{
			Session = sessionService ?? throw new ArgumentNullException(nameof(sessionService));
		}

		public async Task<CompetitionDetail> GetCompetition(int competitionId)
		{
			var request = new Models.CompetitionIdRequest { CompetitionId = competitionId };
			var message = new Message.Builder()
				.ConfigureRequest()
				.SetCommand(Models.CommandType.CompetitionDetails)
				.SetPayload(request)
				.Build();

			// A timeout reaches the caller as XPCTransmitMessageTimeout; no fallback value is
			// returned.
			try
			{
				var timeout = TimeSpan.FromSeconds(30);
				var resultMessage = await Session.TransmitRequest(message, timeout);
				var response = resultMessage.GetPayload<Models.CompetitionDetailsResponse>();

				return response.Competition;
			}
			catch (XPCTransmitMessageTimeout timeoutException)
			{
				throw timeoutException;
			}
		}

		public async Task<IList<IndividualLeaderBoardEntryBase>> GetLeaderboard(int competitionId)
		{
			// Same request as GetCompetition; only the command and the response type differ.
			var request = new Models.CompetitionIdRequest { CompetitionId = competitionId };
			var message = new Message.Builder()
				.ConfigureRequest()
				.SetCommand(Models.CommandType.CompetitionLeaderboard)
				.SetPayload(request)
				.Build();

			try
			{
				var timeout = TimeSpan.FromSeconds(30);
				var resultMessage = await Session.TransmitRequest(message, timeout);
				var response = resultMessage.GetPayload<Models.CompetitionLeaderboardResponse>();

				return response.LeaderboardItems;
			}
			catch (XPCTransmitMessageTimeout timeoutException)
			{
				throw timeoutException;
			}
		}
	}
}

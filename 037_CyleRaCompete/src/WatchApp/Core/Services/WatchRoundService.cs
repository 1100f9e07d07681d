/*
 * Holds the watch's copy of the active round game and keeps it in step with the phone over the
 * session. Starting a round, updating a score and getting the game while no copy is held all send
 * requests and store the game from the reply; SetCurrentHole sends a one-way state message.
 * Updates pushed by the phone arrive through OnSessionMessageReceived, which replaces the stored
 * game or reports a hole change through events. GetRoundGame returns the stored game without a
 * round trip, so each path that writes it decides what later callers see.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Services.Wearables.Interfaces;
using CyleRa.Compete.Services.Wearables.Models;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;

namespace CyleRa.Compete.WatchApp.Core.Services
{
	public class WatchRoundService : IWatchRoundService
	{
		protected IXPCSessionService Session { get; }

		protected WatchRoundGame RoundGame { get; set; }

		public WatchRoundService(IXPCSessionService sessionService)
		{
			Session = sessionService ?? throw new ArgumentNullException(nameof(sessionService));
			Session.MessageReceived += OnSessionMessageReceived;
		}

		~WatchRoundService()
		{
			Session.MessageReceived -= OnSessionMessageReceived;
		}

		public event EventHandler<WatchRoundGame> RoundGameUpdated;

		public event EventHandler<Exception> RoundGameError;

		public event EventHandler<int> CurrentHoleChanged;

		public async Task<WatchRoundGame> StartRoundGame(WatchRoundSetup roundSetup)
		{
			if (roundSetup == null)
			{
				throw new ArgumentNullException(nameof(roundSetup));
			}

			// There is already an active round
			if (RoundGame != null)
			{
				throw new RoundScoringException(RoundScoringError.RoundAlreadyStarted);
			}

			var request = new RoundStartRequest { RoundSetup = roundSetup };
			var message = new Message.Builder()
				.ConfigureRequest()
				.SetCommand(CommandType.RoundGameStart)
				.SetPayload(request)
				.Build();

			try
			{
				// Starting a round waits 10 seconds for the phone; the other requests here use the
				// session's default timeout.
				var timeout = TimeSpan.FromSeconds(10);
				var resultMessage = await Session.TransmitRequest(message, timeout);
				var response = resultMessage.GetPayload<RoundStartResponse>();

				// A missing payload or a Success of false becomes StartRoundFailed, and the stored
				// game stays null so the start can be tried again.
				if (response == null || !response.Success)
				{
					throw new RoundScoringException(RoundScoringError.StartRoundFailed);
				}

				RoundGame = response?.RoundGame;
			}
			catch (XPCTransmitMessageTimeout timeoutException)
			{
				throw timeoutException;
			}

			return RoundGame;
		}

		public async Task<WatchRoundGame> GetRoundGame()
		{
			// Return current round game if we have one
			if (RoundGame != null)
			{
				return RoundGame;
			}

			var message = new Message.Builder()
				.ConfigureRequest()
				.SetCommand(CommandType.RoundGameUpdate)
				.Build();

			try
			{
				// A null payload leaves RoundGame null, so the next call asks the phone again.
				var resultMessage = await Session.TransmitRequest(message);
				var response = resultMessage.GetPayload<RoundGameInfo>();

				RoundGame = response?.RoundGame;
			}
			catch (XPCTransmitMessageTimeout timeoutException)
				{
				throw timeoutException;
			}

			return RoundGame;
		}

		/// <summary>
		/// The stored game is not changed here; only a start, a get, a score update or a pushed
		/// update writes it.
		/// </summary>
		public async Task EndRoundGame(bool saveRound)
		{
			var request = new RoundEndRequest { SaveRound = saveRound };
			var message = new Message.Builder()
				.ConfigureRequest()
				.SetCommand(CommandType.RoundGameEnd)
				.SetPayload(request)
				.Build();

			try
			{
				var resultMessage = await Session.TransmitRequest(message);
				var response = resultMessage.GetPayload<RoundEndResponse>();

				if (response == null || !response.Success)
				{
					throw new RoundScoringException(RoundScoringError.EndRoundFailed);
				}
			}
			catch (XPCTransmitMessageTimeout timeoutException)
				{
				throw timeoutException;
			}
		}

		public async Task UpdateRoundScore(ScoreUpdateRequest scoreUpdateRequest)
		{
			var request = new RoundScoreRequest { ScoreUpdate = scoreUpdateRequest };
			var message = new Message.Builder()
				.ConfigureRequest()
				.SetCommand(CommandType.ScoreUpdate)
				.SetPayload(request)
				.Build();

			try
			{
				var resultMessage = await Session.TransmitRequest(message);
				var response = resultMessage.GetPayload<RoundScoreResponse>();

				if (response == null || !response.Success)
				{
					// A failed update throws UpdateFailed and keeps the previously stored game.
					throw new ScorecardException(ScorecardError.UpdateFailed);
				}

				RoundGame = response?.RoundGame;
			}
			catch (XPCTransmitMessageTimeout timeoutException)
				{
				throw timeoutException;
			}
		}

		/// <summary>
		/// The message is built without ConfigureRequest and sent with TransmitMessage, so no reply
		/// is awaited.
		/// </summary>
		public async Task SetCurrentHole(int currentHole)
		{
			var roundState = new RoundStateInfo { CurrentHole = currentHole };
			var message = new Message.Builder()
				.SetCommand(CommandType.RoundGameState)
				.SetPayload(roundState)
				.Build();

			try
			{
				await Session.TransmitMessage(message);
			}
			catch (XPCTransmitMessageTimeout timeoutException)
			{
				throw timeoutException;
			}
		}

		#region Event Messages

		protected void OnSessionMessageReceived(object sender, Message message)
		{
			// State messages are being sent FROM phone so we need to handle them here
			message.TryGetCommand(out CommandType command);
			// For both commands only NoReply messages are acted on; any other phrase, and every
			// other command, is ignored.
			switch (command)
			{
				// These command messages update the watch based on what's happening on the phone
				case CommandType.RoundGameUpdate:
					if (message.Phrase == Phrase.NoReply)
					{
						// This was an update message sent from the other device
						UpdateRoundGame(message);
					}
					break;
				
				case CommandType.RoundGameState:
					if (message.Phrase == Phrase.NoReply)
					{
						UpdateRoundState(message);
					}
					break;
			}
		}

		protected void UpdateRoundGame(Message message)
		{
			message.TryGetPayload(out RoundGameInfo roundGameInfo);
			// A missing payload sets RoundGame to null and raises the event with null, which makes
			// the next GetRoundGame request the game from the phone.
			RoundGame = roundGameInfo?.RoundGame;
			RoundGameUpdated?.Invoke(this, RoundGame);
		}

		protected void UpdateRoundState(Message message)
		{
			message.TryGetPayload(out RoundStateInfo stateRequest);
			if (stateRequest == null)
			{
				return;
			}
			// A state message without CurrentHole raises nothing.
			if (stateRequest.CurrentHole.HasValue)
			{
				CurrentHoleChanged?.Invoke(this, stateRequest.CurrentHole.Value);
			}
		}

		#endregion
	}
}

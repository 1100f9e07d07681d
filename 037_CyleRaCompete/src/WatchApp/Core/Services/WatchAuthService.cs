/*
 * Gives the watch its account state, meaning the user profile and an authenticated flag, from a
 * local cache, and asks the paired phone only when the cache has nothing. TryGetAccountInfo reads
 * through GetAccountInfo and, on a miss, sends an AccountUpdate request and stores the reply with
 * SetAccountInfo. The phone can also push updates at any time, and OnSessionMessageReceived caches
 * those before raising AccountUpdated.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Wearables.Interfaces;
using CyleRa.Compete.Services.Wearables.Models;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;
using Newtonsoft.Json;

namespace CyleRa.Compete.WatchApp.Core.Services
{
	public class WatchAuthService : IWatchAuthService
	{
		protected TaskCompletionSource<AccountInfo> accountTaskSource;

		protected IWatchCacheService Cache { get; }
		protected IXPCSessionService Session { get; }


		public WatchAuthService(IWatchCacheService cache, IXPCSessionService sessionService)
		{
			Cache = cache ?? throw new ArgumentNullException(nameof(cache));
			Session = sessionService ?? throw new ArgumentNullException(nameof(sessionService));
			Session.MessageReceived += OnSessionMessageReceived;
		}

		~WatchAuthService()
		{
			Session.MessageReceived -= OnSessionMessageReceived;
		}

		public event EventHandler AccountUpdated;

		public async Task<WatchUserProfile> GetUserProfile()
		{
			var accountInfo = await TryGetAccountInfo();
			return accountInfo?.UserProfile;
		}

		public async Task<bool> IsAuthenticated()
		{
			var accountInfo = await TryGetAccountInfo();
			// An account that is missing, whether from an empty cache or an unanswered request,
			// counts as not authenticated.
			return accountInfo?.IsAuthenticated ?? false;
		}

		/// <summary>
		/// Returns null when neither the cache nor the phone supplies an account; only the timeout
		/// exception is caught, so other failures of the request propagate to the caller.
		/// </summary>
		protected async Task<AccountInfo> TryGetAccountInfo()
		{
			var accountInfo = await GetAccountInfo();
			if (accountInfo != null)
			{
				return accountInfo;
			}

			var request = new Message.Builder()
				.ConfigureRequest()
				.SetCommand(CommandType.AccountUpdate)
				.Build();
			try
			{
				var response = await Session.TransmitRequest(request);
				accountInfo = response.GetPayload<AccountInfo>();
				// A null payload still clears the cached entry, because SetAccountInfo invalidates
				// before it checks for null.
				await SetAccountInfo(accountInfo);
			}
			catch (XPCTransmitMessageTimeout)
			{
				// Ignore any timeouts
			}

			return accountInfo;
		}

		protected async Task<AccountInfo> GetAccountInfo()
		{
			AccountInfo account = null;
			try
			{
				// GetObject throws KeyNotFoundException when no entry exists and returns null for
				// an expired entry, so both cases end as null here.
				account = await Cache.GetObject<AccountInfo>(DataCache.AccountInfoKey);
			}
			catch (KeyNotFoundException)
			{
				// No-op - This is expected
			}

			return account;
		}

		protected async Task SetAccountInfo(AccountInfo accountInfo)
		{
			// Invalidation comes first because InsertObject adds with Dictionary.Add, which throws
			// when the key is already present; null is skipped since InsertObject rejects it.
			await Cache.InvalidateObject<AccountInfo>(DataCache.AccountInfoKey);
			if (accountInfo != null)
			{
				await Cache.InsertObject(DataCache.AccountInfoKey, accountInfo, DataCache.ExpiresIn);
			}
		}

		/// <summary>
		/// The cache write runs on the thread pool and completionHandler runs only after it
		/// finishes, so subscribers read the new value while the caller returns at once.
		/// </summary>
		protected void UpdateAccountInfo(AccountInfo accountInfo, Action completionHandler)
		{
			Task.Run(async () =>
			{
				await SetAccountInfo(accountInfo);
				completionHandler?.Invoke();
			});
		}

		protected void OnSessionMessageReceived(object sender, Message message)
		{
			// Account updated periodically by Phone, simply update the cache and broadcast to subscribers
			message.TryGetCommand(out CommandType command);
			// Only pushes with the NoReply phrase are handled, so other messages carrying the
			// AccountUpdate command are left alone.
			if (command == CommandType.AccountUpdate && 
				 message.Phrase == Phrase.NoReply)
			{
				var accountUpdateInfo = message.GetPayload<AccountInfo>();
				UpdateAccountInfo(accountUpdateInfo, () =>
				{
					AccountUpdated?.Invoke(this, new EventArgs());
				});
			}
		}

		public static class DataCache
		{
			public const string AccountInfoKey = nameof(AccountInfoKey);

			/// <summary>
			/// Account entries written through SetAccountInfo expire seven days after the write.
			/// </summary>
			public static TimeSpan ExpiresIn = TimeSpan.FromDays(7);
		}
	}
}

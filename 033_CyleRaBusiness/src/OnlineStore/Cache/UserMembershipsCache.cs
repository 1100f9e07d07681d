/*
 * Caches a user's facility membership list in an Akavache blob cache, keyed by email and kept for
 * one day. Reads never return null: a missing key or a stored null both give an empty sequence.
 * Inserts run one at a time behind a one-slot semaphore. InvalidateCacheAsync removes the entry,
 * so the next read returns an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Akavache.Sqlite3;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using Xamarin.Essentials;

namespace CyleRa.Business.OnlineStore.Cache
{
	public class UserMembershipsCache : IUserMembershipsCache
	{
		const int CacheExpirationTimeInDays = 1;

		readonly Akavache.IBlobCache cache;

		protected string Key => "UserMembershipsKey";

		readonly System.Threading.SemaphoreSlim semaphoreSlim = new System.Threading.SemaphoreSlim(1, 1);

		public UserMembershipsCache(Akavache.IBlobCache cache)
		{
			this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
		}

		/// <summary>
		/// Gets users memberships.
		/// </summary>
		/// <param name="userEmail"></param>
		/// <returns>IEnumerable of Facility Membership Details</returns>
		/// <remarks>
		/// Important to note that this returns an empty IEnumerable when the key does not exist
		/// </remarks>
		public async Task<IEnumerable<FacilityMembershipDetails>> GetAsync(string userEmail)
		{
			try
			{
				string key = GetKey(userEmail);
				var result = await cache.GetObject<IEnumerable<FacilityMembershipDetails>>(key);

				// A stored null is turned into an empty sequence, the same result as the
				// missing-key case below.
				IEnumerable<FacilityMembershipDetails> data = result
					?? Enumerable.Empty<FacilityMembershipDetails>();
				return data;
			}
			catch (KeyNotFoundException)
			{
				return Enumerable.Empty<FacilityMembershipDetails>();
			}
			catch
			{
				throw;
			}
		}

		public async Task InsertAsync(string userEmail, IEnumerable<FacilityMembershipDetails> entities)
		{
			await semaphoreSlim.WaitAsync();

			try
			{
				string key = GetKey(userEmail);

				// Stores an empty sequence instead of null, so later reads get an empty list
				// rather than a null value.
				if (entities == null)
				{
					entities = Enumerable.Empty<FacilityMembershipDetails>();
				}

				await cache.Invalidate(key);
				await cache.InsertObject(key, entities, TimeSpan.FromDays(CacheExpirationTimeInDays));
			}
			finally
			{
				semaphoreSlim.Release();
			}
		}

		public async Task InvalidateCacheAsync(string userEmail)
		{
			await cache.Invalidate(GetKey(userEmail));
		}

		private string GetKey(string email)
		{
			// The email is appended unchanged, so emails that differ only in letter case map to
			// separate entries.
			return $"{Key}_{email}";
		}

	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Social.Model;
using Refit;

namespace Cylera.Social.Providers.Refit
{
	/// <summary>
	/// Turns every outcome of a profile API call into a returned HttpQueryResponse, so its methods
	/// do not let exceptions out. Success, an HTTP-level failure and any other failure are told
	/// apart by which response constructor is used.
	/// </summary>
	public class SocialUserProfileApiProvider : ISocialUserProfileApiProvider
	{
		/// <summary>
		/// The only state of the class. It is set once in the constructor and used by every method,
		/// so all calls share one API client.
		/// </summary>
		protected readonly ISocialUserProfileApiProviderRefit api;

		/// <summary>
		/// The argument is not checked for null. With a null api, every method hits a
		/// NullReferenceException inside its try block, and the general catch returns it as a
		/// failed response instead of throwing.
		/// </summary>
		public SocialUserProfileApiProvider(ISocialUserProfileApiProviderRefit api)
		{
			this.api = api;
		}

		/// <summary>
		/// Returns the parameterless HttpQueryResponse on success because the endpoint yields no
		/// body. The two catch blocks produce the failure forms.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse> AddProfileAsync(ProfileCreationInfo profile)
		{
			try
			{
				// The await keeps a faulted task's exception inside this try block. Returning the
				// task without awaiting it would let the failure reach the caller past both catch
				// blocks.
				await api.AddProfileAsync(profile);

				return new HttpQueryResponse();
			}
			catch (ApiException exception)
			{
				// ApiException is caught first because it carries the HTTP status code, which is
				// passed into the response. C# rejects the reverse order, since ApiException
				// derives from Exception.
				return new HttpQueryResponse(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				// Covers every non-ApiException failure, including a null api. These responses
				// carry no status code.
				return new HttpQueryResponse(exception);
			}
		}

		/// <summary>
		/// Asks for one profile by its numeric id, sending a fixed options value and a null start
		/// date. It returns the profile wrapped in the generic response.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse<ProfileDetails>> GetProfileAsync(long profileId)
		{
			try
			{
				// Both profile lookups send the same literal options value. If this one changes,
				// GetProfileByCustomerIdAsync may need the same change.
				string options = "BookingMetrics";
				// Passed on as a null argument, so the request builder receives no start date
				// value for this call.
				string startDate = null;

				ProfileDetails profile = await api.GetProfileByIdAsync(profileId, options, startDate);

				return new HttpQueryResponse<ProfileDetails>(profile);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<ProfileDetails>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<ProfileDetails>(exception);
			}
		}

		/// <summary>
		/// Same request shape as GetProfileAsync, but keyed by a string customer id and sent to a
		/// different API method.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse<ProfileDetails>> GetProfileByCustomerIdAsync(string customerId)
		{
			try
			{
				// Kept the same as the options value in GetProfileAsync, so both lookups request
				// the same detail.
				string options = "BookingMetrics";
				string startDate = null;

				var result = await api.GetProfileByCustomerIdAsync(customerId, options, startDate);

				return new HttpQueryResponse<ProfileDetails>(result);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<ProfileDetails>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<ProfileDetails>(exception);
			}
		}

		/// <summary>
		/// Unlike the other single-profile lookups, this one sends no options or start date.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse<ProfileDetails>> GetProfileByTypeAndReferenceIdAsync(int typeId, long referenceId)
		{
			try
			{
				// The int typeId widens implicitly to the long parameter of the API method, so any
				// int value passes through unchanged.
				ProfileDetails profile = await api.GetProfileByTypeAndReferenceIdAsync(typeId, referenceId);

				return new HttpQueryResponse<ProfileDetails>(profile);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<ProfileDetails>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<ProfileDetails>(exception);
			}
		}

		public async System.Threading.Tasks.Task<HttpQueryResponse<IList<ProfileDetails>>> GetProfilesAsync(IEnumerable<int> ids)
		{
			try
			{
				// The ids are flattened into one comma-separated string, so {3, 7, 12} becomes
				// "3,7,12". A null ids makes String.Join throw ArgumentNullException, which the
				// general catch returns as a failed response.
				var profiles = await api.GetProfilesByIdsAsync(String.Join(",", ids));

				return new HttpQueryResponse<IList<ProfileDetails>>(profiles);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<IList<ProfileDetails>>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<IList<ProfileDetails>>(exception);
			}
		}

		/// <summary>
		/// The first of three SearchProfilesAsync overloads. The presence and type of the fourth
		/// argument decide which API search method is called. This overload passes only text and
		/// paging.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse<IList<ProfileDetails>>> SearchProfilesAsync(
			string searchText,
			int pageNumber,
			int resultsPerPage
		)
		{
			try
			{
				IList<ProfileDetails> profiles = await api.SearchProfilesAsync(
					searchText,
					pageNumber,
					resultsPerPage
				);

				return new HttpQueryResponse<IList<ProfileDetails>>(profiles);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<IList<ProfileDetails>>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<IList<ProfileDetails>>(exception);
			}
		}

		/// <summary>
		/// Chosen when the fourth argument is a long. A call such as SearchProfilesAsync("ann", 1,
		/// 20, 5) lands here, because an int literal converts to long but not to string.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse<IList<ProfileDetails>>> SearchProfilesAsync(
			string searchText,
			int pageNumber,
			int resultsPerPage,
			long profileId
		)
		{
			try
			{
				IList<ProfileDetails> profiles = await api.SearchProfilesBySocialProfileIdAsync(
					searchText,
					pageNumber,
					resultsPerPage,
					profileId
				);

				return new HttpQueryResponse<IList<ProfileDetails>>(profiles);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<IList<ProfileDetails>>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<IList<ProfileDetails>>(exception);
			}
		}

		/// <summary>
		/// Chosen when the fourth argument is a string. It narrows the search by customer id
		/// through SearchProfilesByCustomerIdAsync.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse<IList<ProfileDetails>>> SearchProfilesAsync(string searchText, int pageNumber, int resultsPerPage, string customerId)
		{
			try
			{
				IList<ProfileDetails> profiles = await api.SearchProfilesByCustomerIdAsync(
					searchText,
					pageNumber,
					resultsPerPage,
					customerId
				);

				return new HttpQueryResponse<IList<ProfileDetails>>(profiles);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<IList<ProfileDetails>>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<IList<ProfileDetails>>(exception);
			}
		}

		/// <summary>
		/// Sends the id and the update data as separate arguments. Like AddProfileAsync, success
		/// yields the parameterless response.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse> UpdateProfileAsync(long profileId, ProfileUpdateInfo profile)
		{
			try
			{
				await api.UpdateProfileAsync(profileId, profile);

				return new HttpQueryResponse();
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse(exception);
			}
		}

		/// <summary>
		/// Returns the paged result as a PaginationWrapper, not the plain IList that the search
		/// methods return. Callers get the wrapper as it came back.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse<PaginationWrapper<ProfileDetails>>> GetFriendSuggestionsByProfileIdAsync(long profileId, int pageNumber, int resultsPerPage)
		{
			try
			{
				var result = await api.GetFriendSuggestionsByProfileIdAsync(profileId, pageNumber, resultsPerPage);

				return new HttpQueryResponse<PaginationWrapper<ProfileDetails>>(result);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<PaginationWrapper<ProfileDetails>>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<PaginationWrapper<ProfileDetails>>(exception);
			}
		}

		/// <summary>
		/// Removes one suggestion, named by rejectedProfileId, from the list for profileId. No body
		/// is returned on success.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse> DeleteFriendSuggestionByProfileIdAsync(long profileId, long rejectedProfileId)
		{
			try
			{
				await api.DeleteFriendSuggestionByProfileIdAsync(profileId, rejectedProfileId);

				return new HttpQueryResponse();
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse(exception);
			}
		}

		/// <summary>
		/// Uses the same paging parameters and wrapper type as
		/// GetFriendSuggestionsByProfileIdAsync, but calls the friend list method of the API.
		/// </summary>
		public async System.Threading.Tasks.Task<HttpQueryResponse<PaginationWrapper<ProfileDetails>>> GetFriendListBySocialProfileIdAsync(long profileId, int pageNumber, int resultsPerPage)
		{
			try
			{
				var result = await api.GetFriendListBySocialProfileIdAsync(profileId, pageNumber, resultsPerPage);

				return new HttpQueryResponse<PaginationWrapper<ProfileDetails>>(result);
			}
			catch (ApiException exception)
			{
				return new HttpQueryResponse<PaginationWrapper<ProfileDetails>>(exception, exception.StatusCode);
			}
			catch (Exception exception)
			{
				return new HttpQueryResponse<PaginationWrapper<ProfileDetails>>(exception);
			}
		}
	}

	/// <summary>
	/// Implements ISocialFriendshipApiProviderRefit by delegating each method to a Refit request
	/// function looked up by name. It holds no other state besides the client.
	/// </summary>
	[RefitInternalGenerated.Preserve]
	public class AutoGeneratedISocialFriendshipApiProviderRefit : ISocialFriendshipApiProviderRefit
	{
		/// <summary>
		/// Maps each interface method name to a function that takes the client and the argument
		/// array and returns the call's task as an object. It is filled once and only read
		/// afterwards.
		/// </summary>
		private readonly global::System.Collections.Generic.Dictionary<string,global::System.Func<global::System.Net.Http.HttpClient, object[], object>> methodImpls;

		/// <summary>
		/// Read on every call, not captured in the functions. If a subclass assigns a new client
		/// through the protected setter, later calls use it.
		/// </summary>
		public global::System.Net.Http.HttpClient Client { get; protected set; }

		public AutoGeneratedISocialFriendshipApiProviderRefit(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
		{
			// Keys are bare method names, so ToDictionary throws ArgumentException if the
			// interface has two methods with the same name. Overloads would break construction.
			// Each lookup below must match its method name exactly, or it throws
			// KeyNotFoundException.
			methodImpls = typeof(ISocialFriendshipApiProviderRefit).GetMethods().Select(m => m.Name).ToDictionary(k => k, v => requestBuilder.BuildRestResultFuncForMethod(v));
			Client = client;
		}



		/// <summary>
		/// Every method follows one pattern. It boxes the parameters into an object array in
		/// declaration order, calls the stored function, and casts the returned object to the
		/// declared Task type.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.FriendRequest> SendFriendRequestAsync(global::Cylera.Social.Model.FriendRequestCreate request)
		{
			var arguments = new object[] { request };
			// The cast assumes the function returns a task of exactly this result type. A mismatch
			// would throw InvalidCastException here, not inside the returned task.
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.FriendRequest>)methodImpls["SendFriendRequestAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.FriendRequest> GetFriendRequestByTokenAsync(string token)
		{
			var arguments = new object[] { token };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.FriendRequest>)methodImpls["GetFriendRequestByTokenAsync"](Client, arguments);
		}

		/// <summary>
		/// The long profileId is boxed into the array, so the request function receives it as an
		/// object.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.FriendRequest> GetFriendRequestSentToOrFromProfileAsync(long profileId)
		{
			var arguments = new object[] { profileId };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.FriendRequest>)methodImpls["GetFriendRequestSentToOrFromProfileAsync"](Client, arguments);
		}

		/// <summary>
		/// The three values go into the array in the order profileId, pageNumber, resultsPerPage.
		/// The request function reads them by position, so this order must follow the parameter
		/// list.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.FriendRequest>> GetFriendRequestsSentToProfileAsync(long profileId, int pageNumber, int resultsPerPage)
		{
			var arguments = new object[] { profileId, pageNumber, resultsPerPage };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.FriendRequest>>)methodImpls["GetFriendRequestsSentToProfileAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.FriendRequest>> GetFriendRequestsSentByProfileAsync(long profileId, int pageNumber, int resultsPerPage)
		{
			var arguments = new object[] { profileId, pageNumber, resultsPerPage };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.FriendRequest>>)methodImpls["GetFriendRequestsSentByProfileAsync"](Client, arguments);
		}

		/// <summary>
		/// Returns a plain Task, so the cast drops any result and callers can only await completion
		/// or failure.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task ApproveFriendRequestAsync(long friendRequestId)
		{
			var arguments = new object[] { friendRequestId };
			return (global::System.Threading.Tasks.Task)methodImpls["ApproveFriendRequestAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task RejectFriendRequestAsync(long friendRequestId)
		{
			var arguments = new object[] { friendRequestId };
			return (global::System.Threading.Tasks.Task)methodImpls["RejectFriendRequestAsync"](Client, arguments);
		}

		/// <summary>
		/// Unlike the paged friend request methods, this one is cast to a plain IList of profiles
		/// rather than a PaginationWrapper.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>> GetFriendsForProfileAsync(long profileId, int pageNumber, int resultsPerPage)
		{
			var arguments = new object[] { profileId, pageNumber, resultsPerPage };
			return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>>)methodImpls["GetFriendsForProfileAsync"](Client, arguments);
		}

		/// <summary>
		/// Both ids are passed positionally, so swapping the two parameters in the signature
		/// without swapping them in the array would send the ids in the wrong slots.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task DeleteFriendForProfileAsync(long profileId, long friendIdToDelete)
		{
			var arguments = new object[] { profileId, friendIdToDelete };
			return (global::System.Threading.Tasks.Task)methodImpls["DeleteFriendForProfileAsync"](Client, arguments);
		}
	}

	/// <summary>
	/// Same table-based design as the friendship class, applied to
	/// ISocialPrivacySettingsApiProviderRefit.
	/// </summary>
	[RefitInternalGenerated.Preserve]
	public class AutoGeneratedISocialPrivacySettingsApiProviderRefit : ISocialPrivacySettingsApiProviderRefit
	{
		private readonly global::System.Collections.Generic.Dictionary<string,global::System.Func<global::System.Net.Http.HttpClient, object[], object>> methodImpls;

		public global::System.Net.Http.HttpClient Client { get; protected set; }

		public AutoGeneratedISocialPrivacySettingsApiProviderRefit(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
		{
			// Built from this class's own interface, so a name missing from
			// ISocialPrivacySettingsApiProviderRefit fails at lookup time, not here.
			methodImpls = typeof(ISocialPrivacySettingsApiProviderRefit).GetMethods().Select(m => m.Name).ToDictionary(k => k, v => requestBuilder.BuildRestResultFuncForMethod(v));
			Client = client;
		}



		public virtual global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.PrivacySetting>> GetPrivacySettingsAsync()
		{
			// A parameterless method still passes an empty array, because the stored functions
			// always take the client and an argument array.
			var arguments = new object[] {  };
			return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.PrivacySetting>>)methodImpls["GetPrivacySettingsAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfilePrivacySetting>> GetPrivacySettingsForProfileAsync(long profileId)
		{
			var arguments = new object[] { profileId };
			return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfilePrivacySetting>>)methodImpls["GetPrivacySettingsForProfileAsync"](Client, arguments);
		}

		/// <summary>
		/// The settings list is placed in the array as one element, not expanded, so the request
		/// function receives the whole collection as a single argument.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task UpdatePrivacySettingsForProfileAsync(long profileId, global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfilePrivacySettingForUpdate> settings)
		{
			var arguments = new object[] { profileId, settings };
			return (global::System.Threading.Tasks.Task)methodImpls["UpdatePrivacySettingsForProfileAsync"](Client, arguments);
		}
	}

	/// <summary>
	/// Same design again, applied to ISocialReservationApiProviderRefit, whose methods take the
	/// most parameters of the four interfaces.
	/// </summary>
	[RefitInternalGenerated.Preserve]
	public class AutoGeneratedISocialReservationApiProviderRefit : ISocialReservationApiProviderRefit
	{
		private readonly global::System.Collections.Generic.Dictionary<string,global::System.Func<global::System.Net.Http.HttpClient, object[], object>> methodImpls;

		public global::System.Net.Http.HttpClient Client { get; protected set; }

		public AutoGeneratedISocialReservationApiProviderRefit(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
		{
			methodImpls = typeof(ISocialReservationApiProviderRefit).GetMethods().Select(m => m.Name).ToDictionary(k => k, v => requestBuilder.BuildRestResultFuncForMethod(v));
			Client = client;
		}



		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ReservationInviteDetail>> GetReservationInvitesReceivedByProfileAsync(long profileId, int pageNumber, int resultsPerPage, long? reservationId, string reservationInviteStatus, global::System.DateTime? startDate, string hideDismissed)
		{
			// Nullable values are boxed as given, so a null reservationId or startDate becomes a
			// null element in the array. The hideDismissed string is passed as it is.
			var arguments = new object[] { profileId, pageNumber, resultsPerPage, reservationId, reservationInviteStatus, startDate, hideDismissed };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ReservationInviteDetail>>)methodImpls["GetReservationInvitesReceivedByProfileAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ReservationInviteDetail>> GetReservationInvitesSentByProfileAsync(long profileId, int pageNumber, int resultsPerPage, long? reservationId, string reservationInviteStatus, global::System.DateTime? startDate)
		{
			// Takes the same arguments as the received-invites method minus hideDismissed, so its
			// array is one element shorter.
			var arguments = new object[] { profileId, pageNumber, resultsPerPage, reservationId, reservationInviteStatus, startDate };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ReservationInviteDetail>>)methodImpls["GetReservationInvitesSentByProfileAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<long> CreateReservationInviteAsync(global::Cylera.Social.Model.ReservationInviteCreationInfo reservationInviteCreationInfo)
		{
			var arguments = new object[] { reservationInviteCreationInfo };
			// Cast to a Task of long, so the stored function must produce a task with a long
			// result for this name.
			return (global::System.Threading.Tasks.Task<long>)methodImpls["CreateReservationInviteAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task AcceptReservationInviteAsync(long inviteId)
		{
			var arguments = new object[] { inviteId };
			return (global::System.Threading.Tasks.Task)methodImpls["AcceptReservationInviteAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task RejectReservationInviteAsync(long inviteId)
		{
			var arguments = new object[] { inviteId };
			return (global::System.Threading.Tasks.Task)methodImpls["RejectReservationInviteAsync"](Client, arguments);
		}

		/// <summary>
		/// The invite id and the dismiss info are sent as two separate positional arguments.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task SetReservationInviteDismissedAsync(long inviteId, global::Cylera.Social.Model.ReservationInviteDismissInfo reservationInviteDismissInfo)
		{
			var arguments = new object[] { inviteId, reservationInviteDismissInfo };
			return (global::System.Threading.Tasks.Task)methodImpls["SetReservationInviteDismissedAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task RevokeReservationInviteByProfileIdAsync(long inviteId, long friendId)
		{
			var arguments = new object[] { inviteId, friendId };
			return (global::System.Threading.Tasks.Task)methodImpls["RevokeReservationInviteByProfileIdAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task RevokeReservationInviteByDetailIdAsync(long inviteId, long inviteDetailId)
		{
			var arguments = new object[] { inviteId, inviteDetailId };
			return (global::System.Threading.Tasks.Task)methodImpls["RevokeReservationInviteByDetailIdAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ReservationInviteDetail>> GetReservationInviteDetailsAsync(long inviteId, int pageNumber, int resultsPerPage, string reservationInviteStatus)
		{
			var arguments = new object[] { inviteId, pageNumber, resultsPerPage, reservationInviteStatus };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ReservationInviteDetail>>)methodImpls["GetReservationInviteDetailsAsync"](Client, arguments);
		}

		/// <summary>
		/// Its result type comes from a different namespace than the other models in this class.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::CyleRa.Mobile.Models.DataContracts.ReservationDetailSanitized> GetReservationDetailAsync(long reservationid)
		{
			var arguments = new object[] { reservationid };
			return (global::System.Threading.Tasks.Task<global::CyleRa.Mobile.Models.DataContracts.ReservationDetailSanitized>)methodImpls["GetReservationDetailAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.ReservationInviteDetailBase> GetReservationInviteByReservationAsync(long reservationId)
		{
			var arguments = new object[] { reservationId };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.ReservationInviteDetailBase>)methodImpls["GetReservationInviteByReservationAsync"](Client, arguments);
		}
	}

	/// <summary>
	/// Same design, applied to ISocialUserProfileApiProviderRefit. This is the interface
	/// SocialUserProfileApiProvider calls, so the provider's methods end in these lookups.
	/// </summary>
	[RefitInternalGenerated.Preserve]
	public class AutoGeneratedISocialUserProfileApiProviderRefit : ISocialUserProfileApiProviderRefit
	{
		private readonly global::System.Collections.Generic.Dictionary<string,global::System.Func<global::System.Net.Http.HttpClient, object[], object>> methodImpls;

		public global::System.Net.Http.HttpClient Client { get; protected set; }

		public AutoGeneratedISocialUserProfileApiProviderRefit(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
		{
			// Names such as SearchProfilesAsync exist only once on this interface. The provider's
			// three SearchProfilesAsync overloads map to three differently named API methods,
			// which keeps the dictionary keys unique.
			methodImpls = typeof(ISocialUserProfileApiProviderRefit).GetMethods().Select(m => m.Name).ToDictionary(k => k, v => requestBuilder.BuildRestResultFuncForMethod(v));
			Client = client;
		}



		/// <summary>
		/// Takes a long typeId, while the provider's wrapper passes an int, which widens to long.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.ProfileDetails> GetProfileByTypeAndReferenceIdAsync(long typeId, long referenceId)
		{
			var arguments = new object[] { typeId, referenceId };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.ProfileDetails>)methodImpls["GetProfileByTypeAndReferenceIdAsync"](Client, arguments);
		}

		/// <summary>
		/// Receives the comma-joined id string that GetProfilesAsync builds.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>> GetProfilesByIdsAsync(string ids)
		{
			var arguments = new object[] { ids };
			return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>>)methodImpls["GetProfilesByIdsAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task AddProfileAsync(global::Cylera.Social.Model.ProfileCreationInfo profile)
		{
			var arguments = new object[] { profile };
			return (global::System.Threading.Tasks.Task)methodImpls["AddProfileAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task UpdateProfileAsync(long profileId, global::Cylera.Social.Model.ProfileUpdateInfo profile)
		{
			var arguments = new object[] { profileId, profile };
			return (global::System.Threading.Tasks.Task)methodImpls["UpdateProfileAsync"](Client, arguments);
		}

		/// <summary>
		/// The options and startDate arguments are the ones GetProfileAsync fixes. A null startDate
		/// is stored as a null array element.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.ProfileDetails> GetProfileByIdAsync(long profileId, string options, string startDate)
		{
			var arguments = new object[] { profileId, options, startDate };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.ProfileDetails>)methodImpls["GetProfileByIdAsync"](Client, arguments);
		}

		/// <summary>
		/// Mirrors GetProfileByIdAsync with a string customer id in the first slot.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.ProfileDetails> GetProfileByCustomerIdAsync(string customerId, string options, string startDate)
		{
			var arguments = new object[] { customerId, options, startDate };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.ProfileDetails>)methodImpls["GetProfileByCustomerIdAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>> SearchProfilesByCustomerIdAsync(string searchText, int pageNumber, int resultsPerPage, string customerId)
		{
			var arguments = new object[] { searchText, pageNumber, resultsPerPage, customerId };
			return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>>)methodImpls["SearchProfilesByCustomerIdAsync"](Client, arguments);
		}

		/// <summary>
		/// Reached from the provider's SearchProfilesAsync overload that takes a long profileId.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>> SearchProfilesBySocialProfileIdAsync(string searchText, int pageNumber, int resultsPerPage, long profileId)
		{
			var arguments = new object[] { searchText, pageNumber, resultsPerPage, profileId };
			return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>>)methodImpls["SearchProfilesBySocialProfileIdAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>> SearchProfilesAsync(string searchText, int pageNumber, int resultsPerPage)
		{
			var arguments = new object[] { searchText, pageNumber, resultsPerPage };
			return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::Cylera.Social.Model.ProfileDetails>>)methodImpls["SearchProfilesAsync"](Client, arguments);
		}

		/// <summary>
		/// Paged result type, matching the wrapper returned by the provider's
		/// GetFriendSuggestionsByProfileIdAsync.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ProfileDetails>> GetFriendSuggestionsByProfileIdAsync(long profileId, int pageNumber, int resultsPerPage)
		{
			var arguments = new object[] { profileId, pageNumber, resultsPerPage };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ProfileDetails>>)methodImpls["GetFriendSuggestionsByProfileIdAsync"](Client, arguments);
		}

		public virtual global::System.Threading.Tasks.Task DeleteFriendSuggestionByProfileIdAsync(long profileId, long rejectedProfileId)
		{
			var arguments = new object[] { profileId, rejectedProfileId };
			return (global::System.Threading.Tasks.Task)methodImpls["DeleteFriendSuggestionByProfileIdAsync"](Client, arguments);
		}

		/// <summary>
		/// Same array layout as the suggestions method. Only the dictionary key selects the other
		/// request.
		/// </summary>
		public virtual global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ProfileDetails>> GetFriendListBySocialProfileIdAsync(long profileId, int pageNumber, int resultsPerPage)
		{
			var arguments = new object[] { profileId, pageNumber, resultsPerPage };
			return (global::System.Threading.Tasks.Task<global::Cylera.Social.Model.PaginationWrapper<global::Cylera.Social.Model.ProfileDetails>>)methodImpls["GetFriendListBySocialProfileIdAsync"](Client, arguments);
		}
	}
}

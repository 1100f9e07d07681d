/*
 * Builds and saves a user's e-mail and SMS opt-in choices, and fetches back-end auth data, through
 * the course apps API on top of the base account payment service. Every request carries the access
 * token from the token provider and the configured application ID. Every response whose BeAuthData
 * has a non-blank SessionToken is written to the shared BeAuthData cache. SaveOptStatuses reads
 * that cache back to attach the stored session to its request, and GetBeAuthData can answer from
 * it without calling the API. The cache is therefore only populated after some call has returned a
 * session token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Business.Authentication;
using CyleRa.Business.CheckoutFlow.Models;
using CyleRa.Business.Service;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Checkout.Service;
using CyleRa.Model;

namespace CyleRa.Business.CheckoutFlow
{
	/// <summary>
	/// Extends AccountPaymentService with exception logging and opt-in handling; the three extra
	/// dependencies are required and are kept as protected fields for subclasses.
	/// </summary>
	public class AccountPaymentServicePlusLog : AccountPaymentService
	{
		protected readonly ICyleRaEmailOptInAccessTokenProvider _tokenProvider;
		protected readonly ICourseAppsApiRefit _courseAppsApi;
		/// <summary>
		/// Holds the last BeAuthData that had a non-blank session token; all three API methods
		/// write it, and SaveOptStatuses and GetBeAuthData read it.
		/// </summary>
		protected readonly IBeAuthDataCache _beAuthDataCache;

		public AccountPaymentServicePlusLog(
			IAuthenticationService authenticationService,
			ICyleRaPaymentService paymentService,
			IVipAccountManager vipAccountManager,
			ICyleRaEmailOptInAccessTokenProvider tokenPrivider,
			ICourseAppsApiRefit courseAppsApiRefit,
			IBeAuthDataCache beAuthDataCache) : base(authenticationService, paymentService, vipAccountManager)
		{
			// Each added dependency is checked here, so a missing one fails at construction
			// instead of at the first opt-in call; the base constructor receives the other three.
			_tokenProvider = tokenPrivider ?? throw new ArgumentNullException(nameof(tokenPrivider));
			_courseAppsApi = courseAppsApiRefit ?? throw new ArgumentNullException(nameof(courseAppsApiRefit));
			_beAuthDataCache = beAuthDataCache ?? throw new ArgumentNullException(nameof(beAuthDataCache));
		}

		protected override void OnNonUiException(Exception ex)
		{
			// Routes exceptions that the base class reports outside the UI to the exception log,
			// tagged with this class and method name.
			ExceptionService.LogException(ex, nameof(AccountPaymentServicePlusLog), nameof(OnNonUiException));
		}

		/// <summary>
		/// Asks the API which opt-in channels are enabled and returns zero, one or two
		/// CourseAppOptStatus entries (mail first, then SMS) as a List typed as object; unlike the
		/// other two methods it has no catch, so API failures reach the caller.
		/// </summary>
		public override async Task<object> GetOptStatuses(string facilityName, EventHandler ev,
			string guestEmailAddress)
		{
			var statuses = new List<CourseAppOptStatus>();
			var tk = _tokenProvider.AccessToken;

			// The signed-in account's e-mail wins; the guest address is used only when
			// EmailAddress is null, empty or whitespace, so guest checkout can still query opt-in
			// state.
			var email = !string.IsNullOrWhiteSpace(EmailAddress) ? EmailAddress : guestEmailAddress;

			var optProfile = new OptInProfileStatus
			{
				Email = email,
				Token = tk
			};
			var status =
				await _courseAppsApi.GetOPTSatatuses(CyleraConfigConstant.ApplicationId, optProfile);

			// Only a response carrying a real session token refreshes the cache, so a blank token
			// never overwrites a stored one.
			if (!string.IsNullOrWhiteSpace(status.BeAuthData?.SessionToken))
				await _beAuthDataCache.InsertAsync(status.BeAuthData);

			// Replace binds to the literal, not to the sum, so only the appended sentence has
			// [COURSE NAME] filled with facilityName and MailMessage from the server is prepended
			// unchanged; Enabled follows IsAuthenticated, so guests get the entry with Enabled
			// false.
			if (status.OptMailEnabled)
				statuses.Add(new CourseAppOptStatus
				{
					Message = status.MailMessage + " I would like to receive e-mail news and offers from [COURSE NAME]"
						.Replace("[COURSE NAME]", facilityName),
					Status = status.EmailStatus, Type = OptStatusType.Mail, Enabled = IsAuthenticated()
				});

			// The SMS entry also carries the caller's event handler and an HTML terms document;
			// facilityName is substituted in the appended consent text and in the policy, while
			// SmsMessage is prepended unchanged.
			if (status.OptSmsEnabled)
				statuses.Add(new CourseAppOptStatus
				{
					Message = status.SmsMessage +
					          " By accepting, I electronically authorize [COURSE NAME] and its service providers to use automated or nonautomated means to text me at the above mobile number with promotions and other information that may interest me. Consent is not required to use [COURSE NAME], Message and data rates may apply."
						          .Replace("[COURSE NAME]", facilityName),
					Status = status.SmsStatus, Type = OptStatusType.Sms, Enabled = IsAuthenticated(), Event = ev,
					Policy =
						@"<h2 style=""text-align:center"">SMS TERMS AND CONDITIONS</h2>
            <p>[COURSE NAME] (“company,” “we,” “us,” or “our”) provides these SMS Terms and Conditions (the “SMS Terms”), which govern the provision and delivery of text messages by us or our text message service providers to you. [COURSE NAME] provides this text message service to: (1) provide you with information you requested from company, such as confirmation of your tee time reservation or reminders of your upcoming tee times, and/or (2) inform you of company products, surveys, newsletters, sweepstakes, or offers that may be of interest to you.</p>
            <p><b>E-SIGN DISCLOSURE:</b> By agreeing to receive text messages, you also consent to the use of an electronic record to document your agreement. You may withdraw your consent to the use of the electronic record by sending an email to [insert CyleRa email] with “Revoke Electronic Consent” in the subject line. To view and retain a copy of this disclosure or any information regarding your enrollment in this program, you will need (i) a device (such as a computer or mobile phone) with a web browser and Internet access and (ii) either a printer or storage space on such device.  To update our records of your contact information, send an email to [insert CyleRa email] with your contact information and the address for delivery.</p>

            <p><b>SIGNING UP FOR [COURSE NAME] TEXT MESSAGES:</b> Please review [COURSE NAME]’s Privacy Policy and Terms of Use, incorporated herein by reference, for information and notices concerning our collection, use and disclosure of your information. </p>

            <p>You may subscribe to receive text messages from us in various ways, such as through our website or by texting the opt-in keyword to the number we provide you. By signing up to receive text messages, you agree to these SMS Terms, and [COURSE NAME]’s Privacy Policy and Terms of Use. You also agree that [COURSE NAME] or its agents may use any automated or non-automated technology to send you promotional and/or informational text messages. You understand that you are not required to receive [COURSE NAME] text messages as a condition of purchasing services or products made available by [COURSE NAME].</p>

            <p><b>COSTS OF SIGNING UP FOR [COURSE NAME] TEXT MESSAGES [COURSE NAME] </b> does not charge you for its text message program. But message data rates may apply, so depending on your plan with your wireless or other applicable provider, you may be charged by your carrier or other applicable provider. </p>

            <p><b>FREQUENCY OF TEXT MESSAGES </b> We may send you an initial message confirming that we have received your opt-in. After that, the specific amount of text messages may vary depending on how you use our services and the types of text messages you registered to receive. The number of text messages you receive may also depend upon factors including how you use our services and whether you take steps to generate additional text messages from us.  </p>
            <p><b>PARTICIPATING CARRIERS</b> Content is not available on all carriers and carrier participation could change. As of July 18, 2018, our text messages can be sent through most carriers. The content is not compatible with all mobile device models. The list of participating carriers may be changed at the sole discretion of [COURSE NAME] without prior notice. [COURSE NAME] and the mobile carriers (such as T-Mobile) will not be liable for any delays in the receipt of any SMS messages or changes to the participating carriers as delivery is subject to effective transmission from your carrier with active participation at that time.</p>

            <p><b>ELIGIBILITY </b> By signing up to receive [COURSE NAME] text messages, you represent that you are 18 years of age or older and understand the obligations and agree to the terms set forth in these SMS Terms and the [COURSE NAME]’s Terms of Use, all of which form binding agreements between you and us. You further represent that you are the subscriber of the cellular service at the mobile number provided or that you are authorized by the subscriber to sign-up for texts.</p>

            <p><b>OPTING OUT OF COMPANY TEXT MESSAGES </b> We may offer multiple text message programs operating through different phone numbers. To opt out of a text message program you’ve enrolled in with [COURSE NAME], you must text STOP, END, CANCEL, UNSUBSCRIBE, or QUIT to a text message from [COURSE NAME]. You understand that your opt-out request is specific to each program. If you have enrolled in multiple programs, you must opt out of each program. You further agree that texting STOP, END, CANCEL, UNSUBSCRIBE, or QUIT in response to our text message is the only reasonable method of opting out. You also understand and agree that any other method of opting out, including, but not limited to, texting words other than STOP, END, CANCEL, UNSUBSCRIBE, or QUIT or verbally requesting one of our employees to remove you from our list, is not a reasonable means of opting out. After unsubscribing, we may send you confirmation of your opt-out via text message. If you have revoked consent and want to re-enroll in our text message program, you can resume your enrollment by requesting to receive text messages again through the applicable enrollment mechanism.</p>

            <p><b>MODIFICATIONS TO THESE SMS TERMS </b> We reserve the right to modify these SMS Terms, or any part thereof, or add or remove terms at any time, and such modifications, additions or deletions will be effective immediately upon posting. Your continued enrollment in the [COURSE NAME] text messaging program shall be deemed to constitute acceptance by you of such modifications, additions or deletions.</p>

            <p><b>For services operated through 763622, you can get help by texting HELP to 763622, and you can opt out by texting STOP to 763622. For services operated through 622946, you can get help by texting HELP to 622946, and you can opt out by texting STOP to 622946.</b></p>

            <p>The mobile operators participating in this campaign include, but are not limited to AT&T, Sprint, T-Mobile (T-Mobile is not liable for delayed or undelivered messages), MetroPCS (GSM), and Verizon Wireless. If your mobile operator is not participating, you will not receive a reply to your messages. Some operators may not support some services at the process offered. Pre-paid users may not be able to participate. Please check with your mobile operator.</p>

            <p><b>CONTACT US</b><br/>
            If you have any questions, comments or claims, please contact [COURSE NAME] directly. 
            </p>"
							.Replace("[COURSE NAME]", facilityName)
				});
			return statuses;
		}

		/// <summary>
		/// Sends the chosen mail and SMS statuses, plus profile name and phone, to the API and
		/// returns its response; it returns null when the user is not signed in, when the array is
		/// null or empty, or when any step throws.
		/// </summary>
		public override async Task<object> SaveOptStatuses(object[] statuses)
		{
			if (IsAuthenticated() && statuses?.Any() == true)
				try
				{
					// The as cast succeeds only when the array's runtime type is
					// CourseAppOptStatus[], which array covariance lets an object[] parameter
					// hold; otherwise optStatuses is null, the Where below throws, and the catch
					// turns that into a null result.
					var optStatuses = statuses as CourseAppOptStatus[];
					var profile = await _authenticationService.GetUserProfileAsync();
					var tk = _tokenProvider.AccessToken;
					// When no entry of a type is present, FirstOrDefault leaves that status at its
					// default value, and when several are present only the first counts; for
					// example, an array holding only an Sms entry sends the Sms status and a
					// default EmailStatus.
					var optProfile = new OptInProfileStatus
					{
						Email = EmailAddress,
						Token = tk,
						FirstName = profile?.FirstName,
						LastName = profile?.LastName,
						EmailStatus = optStatuses.Where(r => r.Type == OptStatusType.Mail).Select(r => r.Status)
							.FirstOrDefault(),
						SmsStatus = optStatuses.Where(r => r.Type == OptStatusType.Sms).Select(r => r.Status)
							.FirstOrDefault(),
						Phone = profile?.PhoneNumber
					};
					
					// The cached session is attached only when its token is non-blank, so the API
					// receives either a usable session or none.
					var authDataCache = await _beAuthDataCache.GetAsync();
					if (!string.IsNullOrWhiteSpace(authDataCache?.SessionToken))
					{
						optProfile.BeAuthData = authDataCache;
					}
					
					var status = await _courseAppsApi.SaveOPTSatatusesAsync(CyleraConfigConstant.ApplicationId, optProfile);
					
					// A session token returned by the save replaces the cached one for later
					// calls.
					if (!string.IsNullOrWhiteSpace(status.BeAuthData?.SessionToken))
						await _beAuthDataCache.InsertAsync(status.BeAuthData);

					return status;
				}
				catch (Exception)
				{
				}

			return null;
		}

		/// <summary>
		/// Returns BeAuthData for the signed-in user, taken from the cache when tryToGetFromCache
		/// is set and the cached token is non-blank, and from the API otherwise; a user who is not
		/// signed in, or any exception, yields a new empty BeAuthData rather than null.
		/// </summary>
		public override async Task<object> GetBeAuthData(bool tryToGetFromCache = false)
		{
			try
			{
				if (IsAuthenticated())
				{
					if (tryToGetFromCache)
					{
						var cachedData = await _beAuthDataCache.GetAsync();

						if (!string.IsNullOrWhiteSpace(cachedData?.SessionToken))
							return cachedData;
					}
					
					// Reached when the cache is skipped or holds no usable token; the request
					// mirrors the profile built in SaveOptStatuses but carries no opt statuses.
					var profile = await _authenticationService.GetUserProfileAsync();
					var tk = _tokenProvider.AccessToken;
					var beProfile = new OptInProfileStatus
					{
						Email = EmailAddress,
						Token = tk,
						FirstName = profile?.FirstName,
						LastName = profile?.LastName,
						Phone = profile?.PhoneNumber
					};

					var authData = await _courseAppsApi.GetBeAuthData(CyleraConfigConstant.ApplicationId, beProfile);

					// A null response makes this line throw, and the catch turns that into an
					// empty BeAuthData; a response with a blank token is returned but not cached.
					if (!string.IsNullOrWhiteSpace(authData.SessionToken))
						await _beAuthDataCache.InsertAsync(authData);

					return authData;
				}
			}
			catch (Exception)
			{
			}

			return new BeAuthData();
		}
	}
}

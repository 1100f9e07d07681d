/*
 * Runs a step-by-step reservation cancellation flow. A view model holds the current state object,
 * a stack of replaced states, the loaded reservation and cancellation data, and the items and
 * button text it pushes to a view manager. The constructor resolves services from the service
 * locator and installs the first state. LoadAsync fetches the reservation once, lets the current
 * state load, then refreshes the view on the main thread; LoadNewStateAsync swaps the state and
 * reloads. Exceptions from loading, navigation and view calls go to OnError, which clears the busy
 * indicator and shows an alert. The view model also turns refund distributions into display rows
 * for a ReservationCancellationDetail summary.
 */
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.IoC;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.CancellationWorkflow.State;
using CyleRa.Checkout.Service.CancellationWorkflow.State.Base;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Xception;
using CancellationBase = CyleRa.Checkout.Service.CancellationWorkflow.State.Base.ICancellationWorkflowState;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;


namespace CyleRa.Checkout.Service.CancellationWorkflow
{
	public class CancellationWorkflowViewModel : IDisposable
	{
		/// <summary>
		/// Holds the CyleRaApiService instance resolved in the constructor, used here only through
		/// this interface.
		/// </summary>
		protected readonly ICyleRaReservationConfirmationService ReservationService;
		protected readonly IAuthenticationService AuthenticationService;
		protected readonly ReservationHistoryManager ReservationHistoryManager;

		protected readonly long ReservationId;

		/// <summary>
		/// Cache for GetTeeTimeProtectionCreditsAsync; it stays null until that method first fills
		/// it.
		/// </summary>
		protected virtual int? TeeTimeProtectionCredits { get; set; }

		/// <summary>
		/// Set to null by Dispose; most view calls go through null-conditional access, so they do
		/// nothing once it is cleared.
		/// </summary>
		protected ICancellationWorkflowViewManager ViewManager;

        private CancellationBase _currentState;
		public ReservationConfirmationDetail ReservationDetail { get; set; }
		public CancellationDetails CancellationDetails { get; set; }
		/// <summary>
		/// Receives every state replaced through the State setter, most recent on top; the bottom
		/// entry is null, pushed when the constructor sets the first state.
		/// </summary>
		public Stack<CancellationBase> StateHistory = new Stack<CancellationBase>();

		/// <summary>
		/// Handed unchanged to ViewManager.OnRefresh by both TryRefreshItems and Refresh.
		/// </summary>
		public IList<BaseCancellationWorkflowViewItem> Items;

		public CancellationWorkflowViewModel(ICancellationWorkflowViewManager viewManager, long reservationId)
		{
			ViewManager = viewManager;
			ReservationId = reservationId;
			// Each lookup throws at once if the locator returns null, so a constructed view model
			// always has all three services.
			ReservationService = ServiceLocator.Get<CyleRaApiService>() ?? throw new NullReferenceException("CyleRaApiService");
			AuthenticationService = ServiceLocator.Get<IAuthenticationService>() ?? throw new NullReferenceException("IAuthenticationService");
			ReservationHistoryManager = ServiceLocator.Get<ReservationHistoryManager>() ?? throw new NullReferenceException("IAuthenticationService");
			// Assigning through the property rather than the field is what pushes the initial null
			// onto StateHistory.
			State = GetInitialState();
		}

		protected virtual CancellationBase GetInitialState() => new RequestCancellationDetailsState(this);

		public static string Title => TeeTimeCheckoutFlowResource.CancellationRequestCopy.Title;
		public string ActionButtonText => State?.GetNextButtonText();
		/// <summary>
		/// With no state, the null falls back to 0 and is cast to the enum's zero value.
		/// </summary>
		public CancellationButtonType ActionButtonType => (CancellationButtonType)(State?.GetActionButtonType() ?? 0);

		public CancellationRequestCopy CancellationCopy => TeeTimeCheckoutFlowResource.CancellationRequestCopy;

		public CancellationBase State
		{
			get => _currentState;
			set
			{
				// The outgoing state is kept before it is replaced, so the history holds every
				// earlier state in the order it was left.
				StateHistory?.Push(_currentState);
				_currentState = value;
			}
		}

		public virtual int GolfersCancelledSelection { get; set; }
		public virtual CancellationReason CancellationReasonSelected { get; set; }

		public virtual ReservationCancellationDetail CancellationDetail => GetReservationCancellationDetail(CancellationDetails, ReservationDetail);

		/// <summary>
		/// Fire-and-forget: the task is not awaited, so LoadAsync handles its own exceptions
		/// through OnError.
		/// </summary>
		public virtual void Load() => Task.Run(LoadAsync);

		public virtual async Task LoadAsync()
		{
			SetIsBusy(true);
			try
			{
				// The reservation is fetched only on the first load; reloads after
				// LoadNewStateAsync reuse the cached detail.
				ReservationDetail = ReservationDetail ?? await GetReservationConfirmationDetailAsync();
				await State.LoadAsync();
			}
			catch (Exception e)
			{
				OnError(e);
			}
			// Runs after the catch as well, so the view is refreshed and the busy indicator
			// cleared even when loading failed.
			TryRefreshItems();
			SetIsBusy(false);
		}

		/// <summary>
		/// Unlike Refresh, this also updates the action button text and type from the current
		/// state.
		/// </summary>
		protected virtual void TryRefreshItems()
		{
			InvokeActionOnMainThread(() =>
			{
				try
				{
					ViewManager?.OnRefresh(Items);
					ViewManager?.UpdateActionButton(ActionButtonText, ActionButtonType);
				}
				catch (Exception e)
				{
					OnError(e);
				}

			});
		}

		public virtual void Refresh()
		{
			InvokeActionOnMainThread(() =>
			{
				try
				{
					ViewManager?.OnRefresh(Items);
				}
				catch (Exception e)
				{
					OnError(e);
				}
			});
		}

		public virtual void Next()
		{
			try
			{
				// Reads the backing field directly; a state that moves the flow on replaces State
				// through this view model.
				_currentState?.Next();
			}
			catch (Exception e)
			{
				OnError(e);
			}
		}

		public virtual void Previous()
		{
			try
			{
				_currentState?.Previous();
			}
			catch (Exception e)
			{
				OnError(e);
			}
		}

		public virtual void Close()
		{
			InvokeActionOnMainThread(() =>
			{
				try
				{
					ViewManager?.CloseView();
				}
				catch (Exception e)
				{
					OnError(e);
				}
			});
		}

		/// <summary>
		/// The inner try means an exception thrown by the action on the main thread still reaches
		/// OnError; without a view manager, the action is dropped.
		/// </summary>
		protected virtual void InvokeActionOnMainThread(Action action)
		{
			ViewManager?.InvokeActionOnMainThread(() =>
			{
				try
				{
					action?.Invoke();
				}
				catch (Exception e)
				{
					OnError(e);
				}
			});
		}

		/// <summary>
		/// The busy indicator is cleared first, so a failed load does not leave a spinner behind
		/// the alert.
		/// </summary>
		public virtual void OnError(Exception exception)
		{
			Debug.WriteLine(exception);
			SetIsBusy(false);
			var message = GetErrorMessage(exception);
			ShowErrorAcknowledgeDialog(message);
		}

		protected virtual string GetErrorMessage(Exception exception)
		{
			// A lost connection gets its own message before the general exception-to-message
			// mapping is tried.
			if (exception is Cylera.Mobile.Services.Common.MessageHandler.NoInternetException)
			{
				return TeeTimeCheckoutFlowResource.ErrorNoInternet;
			}

			var message = CheckoutModuleExceptionUtil.GetErrorMessage(exception);

			// Falls back to a generic message when the mapping returns null, empty or whitespace.
			if (string.IsNullOrWhiteSpace(message))
			{
				message = TeeTimeCheckoutFlowResource.ErrorUnknown;
			}
			return message;
		}

		protected virtual void ShowErrorAcknowledgeDialog(string message, string title = "")
		{
			var actionButtonText = TeeTimeCheckoutFlowResource.ErrorActionClose;
			InvokeActionOnMainThread(() =>
			{
				try
				{
					ViewManager?.ShowAlertDialog(title, message, actionButtonText);
				}
				catch (Exception e)
				{
					// Only logged: sending this to OnError would show another alert through this
					// same method and could repeat without end if the view keeps failing.
					Debug.WriteLine(e);
				}
			});
		}

		public virtual void SetIsBusy(bool isBusy)
		{
			InvokeActionOnMainThread(() =>
			{
				try
				{
					ViewManager?.IsLoading(isBusy);
				}
				catch (Exception e)
				{
					// Only logged for the same reason, since OnError itself calls SetIsBusy.
					Debug.WriteLine(e);
				}
			});
		}

		public virtual async Task<IList<CancellationReason>> GetCancellationReasonsAsync()
		{
			var reasons = await ReservationService.GetReservationCancellationReasons();

			return reasons;
		}
		public virtual async Task<CancellationDetails> GetCancellationDetailsAsync(int players, int cancellationReasonId, long reservationId)
		{
			// Zero players is accepted; only negative counts are rejected.
			if (players < 0) throw new ArgumentOutOfRangeException(nameof(players), "Cannot be less than 0");

			// The profile's email address is passed to the cancellation-info request along with
			// the reservation and reason.
			var userProfile = await AuthenticationService.GetUserProfileAsync(false);

			var reservationDetails = new ReservationDetails
			{
				ChannelID = ReservationService.GetChannelId(),
				Players = players,
				ReservationID = reservationId
			};

			var cancellationDetails = await ReservationService.GetCancellationInfoAsync(
				userProfile.EmailAddress,
				reservationId,
				cancellationReasonId,
				reservationDetails);

			return cancellationDetails;
		}
		protected virtual async Task<ReservationConfirmationDetail> GetReservationConfirmationDetailAsync()
		{
			var reservationDetail = await
				ReservationHistoryManager.QueryReservationConfirmationDetailAsync(ReservationId);
			return reservationDetail;
		}

		public virtual void Dispose()
		{
			ViewManager = null;
		}

		public virtual async Task LoadNewStateAsync(CancellationBase state)
		{
			State = state;
			await LoadAsync();
		}

		public virtual async Task<int> GetTeeTimeProtectionCreditsAsync()
		{
			// The first call stores 25 in the property and returns it; later calls return the
			// cached value without reassigning it.
			return TeeTimeProtectionCredits ?? (int)(TeeTimeProtectionCredits = await Task.FromResult(25));
		}

		public virtual async Task<bool> IsLanreDorMemberAsync()
		{
			return await Task.FromResult(false);
		}

		/// <summary>
		/// Date and Time stay null when the reservation or its invoice is missing; GolfersCancelled
		/// and ReservationId are always filled, as strings.
		/// </summary>
		protected virtual ReservationCancellationDetail GetReservationCancellationDetail(CancellationDetails cancellationDetails, ReservationConfirmationDetail reservationDetail)
		{
			var refundDetails = GetCancellationRefundDetails(cancellationDetails);

			var reservationCancellationDetail = new ReservationCancellationDetail
			{
				ReservationId = ReservationId.ToString(),
				Date = reservationDetail?.Invoice?.Time.ToString(CancellationCopy.DateFormat),
				Time = reservationDetail?.Invoice?.Time.ToString(CancellationCopy.TimeFormat),
				CourseAddress = TeeTimeCheckoutFlowResource.FacilityAddress.Invoke(ReservationDetail?.Facility?.Address),
				CourseName = reservationDetail?.Facility?.Name,
				GolfersCancelled = GolfersCancelledSelection.ToString(),
				ReasonForCancellation = CancellationReasonSelected?.Description,
				CancellationRefundDetails = refundDetails,
				CurrencyCode = reservationDetail?.Invoice?.CurrencyCode
			};
			return reservationCancellationDetail;
		}

		/// <summary>
		/// Loyalty points, when present, come first, followed by the money refunds in distribution
		/// order.
		/// </summary>
		protected virtual IList<CancellationRefundDetailViewItem> GetCancellationRefundDetails(CancellationDetails cancellationDetails)
		{
			var refundDetails = new List<CancellationRefundDetailViewItem>();

			var lanreDorDetail = GetLanreDorRefund(cancellationDetails);
			if (lanreDorDetail != null)
			{
				refundDetails.Add(lanreDorDetail);
			}

			var distributions = GetDistributions(cancellationDetails);
			if (distributions != null && distributions.Count > 0)
			{
				refundDetails.AddRange(distributions);
			}

			return refundDetails;
		}

		protected virtual CancellationRefundDetailViewItem GetLanreDorRefund(CancellationDetails cancellationDetails)
		{
			// Requires a non-null cancellationDetails; a missing loyalty detail or a points value
			// of zero or less yields no row.
			var loyaltyRefundableDetail = cancellationDetails.LoyaltyRefundableDetail;
			if (loyaltyRefundableDetail == null || loyaltyRefundableDetail.PointsRefundable <= 0)
			{
				return null;
			}

			var item = new CancellationRefundDetailViewItem();
			item.Title = CancellationCopy.DistributionCopy.LanreDorPoints;
			item.Amount = string.Format(CancellationCopy.LoyaltyPointsFormat, loyaltyRefundableDetail.PointsRefundable);
			item.DistributionType = DistributionType.LoyaltyPoint;

			return item;
		}

		protected virtual IList<CancellationRefundDetailViewItem> GetDistributions(CancellationDetails cancellationDetails)
		{
			var distributions = cancellationDetails?.RefundableDetails?.Distributions;
			if (distributions == null || distributions.Count <= 0)
			{
				return null;
			}

			// Each distribution is flattened into (type, amount) pairs, and only positive amounts
			// become rows. For example, a credit card refund of 30 with an account balance refund
			// of 0 gives one credit card row formatted in the invoice currency.
			return cancellationDetails.RefundableDetails.Distributions.SelectMany(MapToTypeAndAmountList)
				.Where(tuple => tuple.Amount > 0)
				.Select(tuple => CreateRefundDetail(tuple.Type, tuple.Amount, ReservationDetail?.Invoice?.CurrencyCode))
				.ToList();
		}

		protected virtual CancellationRefundDetailViewItem CreateRefundDetail(DistributionType distributionType, decimal amount, string currency)
		{
			var item = new CancellationRefundDetailViewItem
			{
				Amount = FormatMoneyUtil.Format(currency, amount),
				DistributionType = distributionType
			};
			// Only account balance and credit card rows get a description; the card row shows the
			// card used for payment.
			switch (distributionType)
			{
				case DistributionType.AccountBalance:
					item.Title = CancellationCopy?.DistributionCopy?.AccountCredits;
					item.Description = CancellationCopy?.DistributionCopy?.AccountCreditsRefundSubtextPreSubmit;
					break;
				case DistributionType.CreditCard:
					item.Title = CancellationCopy?.DistributionCopy?.CreditDebitCard;
					item.Description = GetCreditDebitCardInfo();
					break;
				case DistributionType.GiftCard:
				case DistributionType.CyleRaGiftCard:
					item.Title = CancellationCopy?.DistributionCopy?.GiftCard;
					break;
				case DistributionType.PayPal:
				case DistributionType.PayPalDirect:
					item.Title = CancellationCopy?.DistributionCopy?.PayPal;
					break;
				case DistributionType.Affiliate:
				case DistributionType.Apple:
				case DistributionType.Bakkt:
				case DistributionType.ETSMoney:
				case DistributionType.External:
				case DistributionType.Masterpass:
				case DistributionType.MilitaryStarCard:
				case DistributionType.LoyaltyPoint:
				// Any type not listed, including AmazonPayment and EZLGiftCard from the mapping
				// below, gets the generic refund title.
				default:
					item.Title = CancellationCopy?.DistributionCopy?.Refund;
					break;
			}
			return item;
		}

		protected virtual string GetCreditDebitCardInfo()
		{
			// Takes the first payment detail that carries a credit card payment; null at any step
			// gives a null description.
			var creditCardPayment = ReservationDetail
				?.PaymentDetails
				?.FirstOrDefault(detail => detail.CreditCardPayment != null)
				?.CreditCardPayment;
			// Produces the card type and the last four digits, separated by a space.
			return creditCardPayment == null ? null : $"{creditCardPayment.CreditCardType} {creditCardPayment.LastFour}";
		}

		protected static List<(DistributionType Type, decimal Amount)> MapToTypeAndAmountList(Distribution distribution)
		{
			// One entry per refund field on the distribution, keyed by the type used to pick the
			// row's title and description.
			var distributionDictionary = new Dictionary<DistributionType, DistributionAmount>
			{
				{ DistributionType.AccountBalance, distribution.AccountBalanceRefund},
				{ DistributionType.Affiliate, distribution.AffiliateRefund},
				{ DistributionType.AmazonPayment, distribution.AmazonPaymentRefund},
				{ DistributionType.Apple, distribution.ApplePayRefund},
				{ DistributionType.Bakkt, distribution.BakktPayRefund},
				{ DistributionType.CreditCard, distribution.CreditCardRefund},
				{ DistributionType.ETSMoney, distribution.ETSMoneyRefund},
				{ DistributionType.EZLGiftCard, distribution.EZLGiftCardRefund},
				{ DistributionType.External, distribution.ExternalRefund},
				{ DistributionType.GiftCard, distribution.GiftCardRefund},
				{ DistributionType.CyleRaGiftCard, distribution.CyleRaGiftCardRefund},
				{ DistributionType.Masterpass, distribution.MasterpassRefund},
				{ DistributionType.MilitaryStarCard, distribution.MilitaryStarCardRefund},
				{ DistributionType.PayPalDirect, distribution.PayPalDirectRefund},
				{ DistributionType.PayPal, distribution.PayPalRefund}
			};
			// Null refunds are dropped here; zero or negative amounts are kept and filtered later
			// by GetDistributions.
			return distributionDictionary.Where(kvp => kvp.Value != null).Select(kvp => (kvp.Key, kvp.Value.Amount)).ToList();
		}

		#region Mockups

		/// <summary>
		/// Returns a fixed 25 whatever forceRefresh is.
		/// </summary>
		public virtual async Task<decimal> GetAccountCreditsAsync(bool forceRefresh) => await Task.FromResult(25);


		public virtual async Task AdjustReservationAsync(long reservationId, int remainingGolfers, CancellationReason cancellationReason)
		{
			// Any golfers left make this a modification, and none makes it a full cancellation: 2
			// remaining sends "modify", 0 sends "cancel".
			var action = remainingGolfers > 0 ? "modify" : "cancel";
			_ = (await ReservationHistoryManager.AdjustReservationAsync(reservationId, remainingGolfers,
				cancellationReason?.CancellationReasonId.ToString(), action).ConfigureAwait(false));
		}

		/// <summary>
		/// Returns a fixed 123 points.
		/// </summary>
		public virtual async Task<decimal> GetLanreDorPointsAsync() => await Task.FromResult(123);


		/// <summary>
		/// Shows an alert naming this method instead of navigating.
		/// </summary>
		public virtual void NavigateToLanreDorLandingPage() => ViewManager.ShowAlertDialog(nameof(CancellationWorkflowViewModel), nameof(NavigateToLanreDorLandingPage), "OK");

		public virtual void NavigateToAccountPayments() => ViewManager.ShowAlertDialog(nameof(CancellationWorkflowViewModel), nameof(NavigateToAccountPayments), "OK");

		public virtual void NavigateToRewardsDashboard() => ViewManager.ShowAlertDialog(nameof(CancellationWorkflowViewModel), nameof(NavigateToRewardsDashboard), "OK");

		public virtual void NavigateToFaq() => ViewManager.NavigateToFaq();



		#endregion


		#region ViewInteraction endpoints 

		/// <summary>
		/// The tapped item is not read; every tap goes to the same landing page.
		/// </summary>
		public virtual void LanreDorTapped(CancellationLanreDorViewItem item) => NavigateToLanreDorLandingPage();

		public virtual void RefundDetailItemTapped(CancellationRefundDetailViewItem item)
		{
			// Only account balance and loyalty point rows react to a tap; other refund types do
			// nothing.
			switch (item.DistributionType)
			{
				case DistributionType.AccountBalance:
					NavigateToAccountPayments();
					break;
				case DistributionType.LoyaltyPoint:
					NavigateToRewardsDashboard();
					break;
			}
		}

		public virtual void TeeTimeCreditsTapped(CancellationTeeTimeCreditsViewItem item) => NavigateToRewardsDashboard();

		public virtual void StatusToastTapped(CancellationStatusToastViewItem item) => NavigateToFaq();



		#endregion
	}

	/// <summary>
	/// Display-ready summary of a cancellation: every value except the refund rows is already
	/// formatted as a string.
	/// </summary>
	public class ReservationCancellationDetail
	{
		public IList<CancellationRefundDetailViewItem> CancellationRefundDetails { get; set; }
		public string CourseName { get; set; }
		public string CourseAddress { get; set; }
		public string Date { get; set; }
		public string Time { get; set; }
		public string GolfersCancelled { get; set; }
		public string ReasonForCancellation { get; set; }
		public string ReservationId { get; set; }
		public string CurrencyCode { get; set; }
	}
}

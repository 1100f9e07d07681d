/*
 * Extends the base tee-time checkout manager with the purchase sequence, the featured-product
 * purchase and analytics logging. A purchase event enters OnPurchaseAsync, which checks
 * preconditions and builds one order per invoice: the member order, an optional guest order, an
 * optional alternate order and one order per partner. It then hands them to PurchaseOrder, which
 * sends them in that order and stops at the first failure, with each step copying its confirmation
 * or failure results into the shared CheckoutData. Cart featured products are bought, and the
 * presenter moved to confirmation, only after every tee-time order succeeds. Initialize must be
 * called to subscribe to the membership pop-up, and Dispose unsubscribes.
 */
using CyleRa.Business.FeaturedProducts;
using CyleRa.Business.Valnolor;
using CyleRa.Business.Membership;
using CyleRa.Business.Resources;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Store.Models;
using CyleRa.Business.Util;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.VIP;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Providers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using System.Text;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.OrderProduct;
using Location = CyleRa.Mobile.Models.Location;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Business.CyleraAPI.Models.Products;
using AppAnalytics = CyleRa.Business.AppAnalytics;
using ProductInvoice = CyleRa.Business.CyleraAPI.Models.Products.ProductInvoice;
using ValnolorAnalyticsUtil = CyleRa.Business.Valnolor.ValnolorAnalyticsUtil;
using CyleRa.Checkout.Service.Common;
namespace CyleRa.Business.Services.CheckoutFlow
{
	public class TeeTimeCheckoutManagerPlusLog : TeeTimeCheckoutManager
	{
		/// <summary>
		/// Last VIP choice reported to analytics, which AddOrRemoveMembershipFromCartForAnalytics
		/// compares against so that an unchanged choice logs nothing. The same field is passed into
		/// the tee-time purchase calls.
		/// </summary>
		protected bool isPurchaseVip = false;
		/// <summary>
		/// Set when the membership pop-up's primary action was chosen, and cleared by the next
		/// analytics log, so it tags only one add-or-remove event.
		/// </summary>
		protected bool isPurchaseVipFromInterstitial = false;
		/// <summary>
		/// Source of the VipPopUpActionSelected event, subscribed in Initialize and released in
		/// Dispose.
		/// </summary>
		protected readonly IMembershipPopUpService VipPopUpPresenter;
		protected readonly IFeaturedProductsService _featuredProductsService;
		protected readonly IConfigurationProvider _configProvider;
		protected readonly ITeetimesFiltersProvider _teetimesFiltersProvider;
		protected readonly IAuthenticationService _authenticationService;
		/// <summary>
		/// Base dependencies go to the base constructor. The five extra services are required here,
		/// and a null for any of them throws ArgumentNullException.
		/// </summary>
		public TeeTimeCheckoutManagerPlusLog(TeeTimeCheckoutData checkoutData, IAccountManager accountManager, CyleRaRateTagService rateTagService,
												ICyleRaFacilityService facilityService, CyleRaApiService cyleRaApiService, IMembershipPopUpService membershipPopUpService
											, IPaymentManager paymentManager, ICyleRaProductService productService, SidecartCreateAccountService createAccountService, ReservationHistoryManager reservationHistoryManager, INorsaNexGeneralProvider generalProvider,
											IFeaturedProductsService featuredProductsService, IConfigurationProvider configProvider,
											  ITeetimesFiltersProvider teetimesFiltersProvider, IAuthenticationService authenticationService, VipProductSelector vipProductSelector)
			: base(checkoutData, accountManager, rateTagService, facilityService, cyleRaApiService, paymentManager, productService, createAccountService, vipProductSelector, generalProvider, reservationHistoryManager)
		{
			_featuredProductsService = featuredProductsService ?? throw new ArgumentNullException(nameof(featuredProductsService));
			_configProvider = configProvider ?? throw new ArgumentNullException(nameof(configProvider));
			_teetimesFiltersProvider = teetimesFiltersProvider ?? throw new ArgumentNullException(nameof(teetimesFiltersProvider));
			_authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));

			VipPopUpPresenter = membershipPopUpService ?? throw new ArgumentNullException(nameof(membershipPopUpService));
		}

		public override void Dispose()
		{
			base.Dispose();
			// Removing the handler drops the pop-up service's reference to this manager's handler,
			// so a disposed manager no longer receives VIP selections.
			SubscribeOrUnsubscribeEvents(false);
		}

		/// <summary>
		/// Returns this so construction and subscription can be chained. Each call adds the handler
		/// again, so calling it twice makes the handler run twice per pop-up event.
		/// </summary>
		public virtual TeeTimeCheckoutManagerPlusLog Initialize()
		{
			SubscribeOrUnsubscribeEvents(true);
			return this;
		}

		/// <summary>
		/// Subcribe or unsubscribe to events
		/// </summary>
		/// <param name="subscribe">True if we need to subscribe or false if we need to unsubscribe</param>
		protected virtual void SubscribeOrUnsubscribeEvents(bool subscribe)
		{
			// Exceptions from adding or removing the handler are swallowed, so Initialize and
			// Dispose don't throw from here.
			try
			{


				if (this.VipPopUpPresenter != null)
				{
					if (subscribe)
					{
						this.VipPopUpPresenter.VipPopUpActionSelected += OnVipPopUpActionSelected;
					}
					else
					{
						this.VipPopUpPresenter.VipPopUpActionSelected -= OnVipPopUpActionSelected;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		protected virtual void OnVipPopUpActionSelected(object sender, MembershipPopupEventArgs e)
		{
			// Only the primary action marks the next VIP change as coming from the interstitial,
			// and any other action clears the mark.
			isPurchaseVipFromInterstitial = e.MembershipPopUpAction == MembershipPopUpAction.PrimaryAction;
		}

		protected override void OnNonUiException(Exception ex)
		{
			// Non-UI errors are only logged, with no presenter feedback; OnPurchaseAsync routes
			// here the failures that happen after the purchase was already sent.
			ExceptionService.LogException(ex, nameof(TeeTimeCheckoutManagerPlusLog), nameof(OnNonUiException));
		}

		protected override void UpdateSupportedPayments()
		{
			// Replaces the base logic: whether account credit and gift cards apply comes only from
			// the app configuration's checkout settings.
			CheckoutData.Payment.IsAccountCreditApplicable = AppConfigService.Configs.Checkout.IsAccountCreditApplicable;
			CheckoutData.Payment.IsGiftCardApplicable = AppConfigService.Configs.Checkout.IsGiftCardApplicable;
		}

		protected override void PostProcessCheckoutInvoiceResult(PassFail<TeeTimeInvoice> passFail, bool isPurchaseVip, List<string> promoCodes)
		{
			// Base processing runs first, then the VIP choice is reported to analytics, then the
			// product offer is refreshed from the invoice data, which is null when passFail is
			// null. The refresh call is not awaited here.
			base.PostProcessCheckoutInvoiceResult(passFail, isPurchaseVip, promoCodes);
			AddOrRemoveMembershipFromCartForAnalytics(isPurchaseVip);
			RefreshProductOfferAsync(passFail?.Data);
		}

		/// <summary>
		/// Returns true only when the purchase may proceed. A purchase that already succeeded sends
		/// the user to confirmation instead, and a missing invoice or a load in progress stops
		/// silently. Unaccepted terms or a missing or short CVV report the failed precondition to
		/// the presenter.
		/// </summary>
		private bool CheckPreconditions(TeeTimeProductPurchaseEventArgs args, TeeTimeInvoice invoice, decimal grandTotal)
		{
			if (CheckoutData.IsPurchaseSuccessful())
			{
				CheckoutPresenter?.ContinueToConfirmation();
				return false;
			}

			// CVV is required only when the resource flag is on and the selected saved card asks
			// for it; with no wallet or no card for the selected id, the nullable result defaults
			// to false.
			bool isCvvRequired = TeeTimeCheckoutFlowResource.IsCvvRequired
				&& (_paymentManager?.Wallet?.GetCreditCard(CheckoutData.Payment.SelectedPaymentOptionId)?.IsCvvRequired).GetValueOrDefault();

			if (invoice == null || IsLoading())
			{
				return false;
			}

			if (!args.IsAgreeToTerms)
			{
				CheckoutPresenter?.OnCheckoutPreconditionFail(CheckoutPrecondition.AgreeToTerms);
				return false;
			}

			// Example: with a card selected and CVV required, a Cvv of "12" (length 2) or a blank
			// one fails, while "123" passes. Only the minimum length is checked.
			if (CheckoutData.Payment.IsCreditCardSelected && isCvvRequired && (string.IsNullOrWhiteSpace(args.Cvv) || args.Cvv.Length < 3))
			{
				CheckoutPresenter?.OnCheckoutPreconditionFail(CheckoutPrecondition.Cvv);
				return false;
			}

			return true;
		}

		protected override async Task OnPurchaseAsync(object sender, TeeTimeProductPurchaseEventArgs args)
		{
			// Guest, alternate and partner invoices are optional and are null when absent; the
			// member invoice is required by CheckPreconditions.
			RateOverrideTeeTimeInvoice guestInvoice = CheckoutData.GuestInvoice;
			RateOverrideTeeTimeInvoice alternateInvoice = CheckoutData.AlternateInvoice;
			GolfPartnerInvoiceContainer[] partnersInvoicesInfo = this.CheckoutData.PartnersInvoices;
			TeeTimeInvoice invoice = CheckoutData.MemberInvoice;
			decimal grandTotal = CheckoutData.AdjustedDueOnline;
			if (!CheckPreconditions(args, invoice, grandTotal))
				return;

			// Set before any network call. PurchaseOrder clears it on success, and every failure
			// path clears it where the failure is handled, including the catch below.
			IsPurchasing = true;

			try
			{
				// This total comes from the member invoice only, and it is what OnPurchaseSent
				// reports.
				decimal amountDueOnline = invoice.DueOnline.Summary.Total;
				bool isAuthenticated = _accountManager.IsAuthenticated();
				string countryCode = CheckoutData?.Facility?.Address?.Country;
				GuestInfo guestInfo = GetVerifiedGuestInfo(isAuthenticated);
				// Promo codes come from the member invoice and are applied to every order built
				// below, as is the one cloned donation list.
				IList<string> promoCodes = invoice.SplitPromoCodes();
				List<CharitableDonation> donations = CloneDonations();
				// Orders are built one after another, each verifying its own payment. The guest
				// and alternate orders also pass their OverrideReferenceId into the item details.
				OrderCheckout orderCheckout = await GetOrderCheckoutAsync(invoice, isAuthenticated, countryCode, guestInfo, donations, promoCodes, args);
				OrderCheckout guestOrderCheckout = null;
				if (guestInvoice != null)
				{
					guestOrderCheckout = await GetOrderCheckoutAsync(guestInvoice.Invoice, isAuthenticated, countryCode, guestInfo, donations, promoCodes, args, guestInvoice.OverrideReferenceId);
				}
				OrderCheckout alternateOrderCheckout = null;
				if (alternateInvoice != null)
				{
					alternateOrderCheckout = await GetOrderCheckoutAsync(alternateInvoice.Invoice, isAuthenticated, countryCode, guestInfo, donations, promoCodes, args, alternateInvoice.OverrideReferenceId);
				}
				var partnersOrdersCheckout = new List<PartnerOrderCheckout>();
				if (partnersInvoicesInfo != null)
				{
					// Partner orders are built in array order. An exception while building any of
					// them reaches the outer catch before anything has been purchased.
					foreach (var partnerInvoiceItem in partnersInvoicesInfo)
					{
						var partnerOrderCheckout = await GetPartnerOrderCheckoutAsync(partnerInvoiceItem, isAuthenticated, countryCode, guestInfo, donations, promoCodes, args);
						partnersOrdersCheckout.Add(partnerOrderCheckout);
					}
				}

				// When a tee-time order fails, PurchaseOrder returns normally after the failure
				// was already reported, so the call below still runs.
				await PurchaseOrder(guestInfo, orderCheckout, guestOrderCheckout, alternateOrderCheckout, partnersOrdersCheckout, isPurchaseVip, isAuthenticated, args);

				// Reporting the sent purchase has its own try, so an error there is only logged
				// and is never shown as a purchase failure.
				try
				{
					OnPurchaseSent(amountDueOnline, orderCheckout);
				}
				catch (Exception postE)
				{
					OnNonUiException(postE);
				}
			}
			catch (Exception e)
			{
				IsPurchasing = false;
				// A CheckoutPreconditionException reports its failed precondition to the
				// presenter, the same way CheckPreconditions does. Any other exception goes to the
				// general OnException.
				if (e is CheckoutPreconditionException preconditionException)
				{
					CheckoutPrecondition failCondition = preconditionException.FailCondition;
					CheckoutPresenter?.OnCheckoutPreconditionFail(failCondition);
				}
				else
				{
					OnException(e);
				}
			}
		}
		/// <summary>
		/// Builds one order from an invoice. Payment info is verified for that invoice's currency
		/// and online total, and item details use the primary reservation and group size shared by
		/// all orders.
		/// </summary>
		private async Task<OrderCheckout> GetOrderCheckoutAsync(TeeTimeInvoice invoice,
														  bool isAuthenticated,
														  string countryCode,
														  GuestInfo guestInfo,
														  IList<CharitableDonation> donations,
														  IList<string> promoCodes,
														  TeeTimeProductPurchaseEventArgs args,
														  string overrideReferenceId = null)
		{
			decimal amountDueOnline = invoice.DueOnline.Summary.Total;
			IList<PaymentInfo> payments = await GetVerifiedPaymentAsync(
																		invoice.CurrencyCode,
																		amountDueOnline,
																		isAuthenticated,
																		args.IsPurchasingVip,
																		countryCode,
																		args.Cvv);
			IList<IItemDetail> itemDetails = GetCheckoutPurchaseDetails(invoice,
																		args,
																		args.IsPurchasingVip,
																		this.CheckoutData.PrimaryReservationId,
																		this.CheckoutData.GroupSize,
															   overrideReferenceId);

			return new OrderCheckout
			{
				GuestInfo = guestInfo,
				Details = itemDetails,
				PaymentInformation = payments,
				PromotionalCodes = promoCodes?.Count > 0 ? promoCodes : null,
				Donations = donations,
				ReturnUrl = TeeTimeCheckoutFlowResource.SCAReturnUrl
			};
		}
		/// <summary>
		/// Like GetOrderCheckoutAsync, but for a partner invoice, and it adds the partner's id,
		/// email and name. The override reference id comes from the container's OverrodeInvoice
		/// when present and is null otherwise.
		/// </summary>
		private async Task<PartnerOrderCheckout> GetPartnerOrderCheckoutAsync(GolfPartnerInvoiceContainer partnerInvoiceContainer,
															  bool isAuthenticated,
															  string countryCode,
															  GuestInfo guestInfo,
															  IList<CharitableDonation> donations,
															  IList<string> promoCodes,
															  TeeTimeProductPurchaseEventArgs args)
		{
			TeeTimeInvoice partnerInvoice = partnerInvoiceContainer.Invoice;
			decimal buddyAmountDueOnline = partnerInvoice.DueOnline.Summary.Total;
			IList<PaymentInfo> guestPayments = await GetVerifiedPaymentAsync(
																				 partnerInvoice.CurrencyCode,
																				 buddyAmountDueOnline,
																				 isAuthenticated,
																				 args.IsPurchasingVip,
																				 countryCode,
																				 args.Cvv);
			IList<IItemDetail> buddyItemDetails = GetCheckoutPurchaseDetails(partnerInvoice,
																	 args,
																	 args.IsPurchasingVip,
																	 this.CheckoutData.PrimaryReservationId,
																	 this.CheckoutData.GroupSize,
				   overrideReferenceId: partnerInvoiceContainer?.OverrodeInvoice?.OverrideReferenceId);
			GolfPartner partnerInfo = partnerInvoiceContainer.PartnerInfo;
			return new PartnerOrderCheckout
			{
				GuestInfo = guestInfo,
				PartnerInfo = new GolfPartnerDetails
				{
					Id = partnerInfo.Id,
					EmailAddress = partnerInfo.EmailAddress,
					FullName = partnerInfo.FullName
				},

				Details = buddyItemDetails,
				PaymentInformation = guestPayments,
				PromotionalCodes = promoCodes?.Count > 0 ? promoCodes : null,
				Donations = donations,
				ReturnUrl = TeeTimeCheckoutFlowResource.SCAReturnUrl
			};
		}


		/// <summary>
		/// All tee-time orders must succeed before featured products are bought. On a tee-time
		/// failure it returns early, leaving IsPurchasing and presenter feedback to the failure
		/// handlers.
		/// </summary>
		private async Task PurchaseOrder(GuestInfo guestInfo, OrderCheckout orderCheckout, OrderCheckout guestOrderCheckout, OrderCheckout alternateOrderCheckout, IEnumerable<PartnerOrderCheckout> partnersOrdersCheckout, bool isPurchasingVip, bool isAuthenticated, TeeTimeProductPurchaseEventArgs args)
		{
			bool teeTimesResult = await PurchaseTeeTimesOrder(guestInfo,
															orderCheckout,
															guestOrderCheckout,
															alternateOrderCheckout,
															partnersOrdersCheckout,
															isPurchasingVip,
															isAuthenticated,
															args);
			if (teeTimesResult == false)
			{
				return;
			}

			// A featured product failure does not stop confirmation, because
			// PurchaseFeaturedProductsAsync records failures in CheckoutData instead of throwing.
			await PurchaseFeaturedProductsOrder(!isAuthenticated, guestInfo, args);

			IsPurchasing = false;
			CheckoutPresenter?.ContinueToConfirmation();
		}

		private async Task<bool> PurchaseTeeTimesOrder(GuestInfo guestInfo, OrderCheckout orderCheckout, OrderCheckout guestOrderCheckout, OrderCheckout alternateOrderCheckout, IEnumerable<PartnerOrderCheckout> partnersOrdersCheckout, bool isPurchasingVip, bool isAuthenticated, TeeTimeProductPurchaseEventArgs args)
		{
			// Each step's outcome is appended to this text summary as the orders are placed.
			StringBuilder sb = new StringBuilder("\nReservations\n");
			var isGuest = !isAuthenticated;
			// Orders go main, guest, alternate, then partners, stopping at the first one that
			// reports failure. Orders already placed are not reversed here.
			var mainPurchaseSuccess = await PurchaseMainOrdersAsync(orderCheckout, isPurchaseVip, isGuest, guestInfo.EmailAddress, args.StageId);

			sb.AppendLine("[RESERVATION] Main: " + (mainPurchaseSuccess ? $"reservationId: {CheckoutData.TeeTimeResult.ReservationID}" : "== reservation failed =="));
			if (!mainPurchaseSuccess)
			{
				return false;
			}

			var guestPurchaseSuccess = await PurchaseGuestOrdersAsync(guestOrderCheckout, isPurchaseVip, isGuest, guestInfo.EmailAddress, args.StageId);
			sb.AppendLine("[RESERVATION] Guest: " + (guestPurchaseSuccess ? $"reservationId: {CheckoutData.GuestTeeTimeResult?.ReservationID}" : "== reservation failed =="));
			if (!guestPurchaseSuccess)
			{
				return false;
			}

			var alternatePurchaseSuccess = await PurchaseAlternateOrdersAsync(alternateOrderCheckout, isPurchaseVip, isGuest, guestInfo.EmailAddress, args.StageId);
			sb.AppendLine("[RESERVATION] Alternate: " + (alternatePurchaseSuccess ? $"reservationId: {CheckoutData.AlternateTeeTimeResult?.ReservationID}" : "== reservation failed =="));
			if (!alternatePurchaseSuccess)
			{
				return false;
			}

			var partnersPurchaseSuccess = await PurchasePartnersOrdersAsync(partnersOrdersCheckout, isPurchaseVip, isGuest, guestInfo.EmailAddress, args.StageId);
			sb.AppendLine("[RESERVATION] Partners: " + (partnersPurchaseSuccess ? $"reservationIds: {string.Join(",", CheckoutData.PartnersCheckoutData?.Select(cd => cd.Confirmation?.TeeTimeResult?.ReservationID.ToString()) ?? System.Linq.Enumerable.Empty<string>())}" : "== reservation failed =="));
			if (!partnersPurchaseSuccess)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Results are copied into CheckoutData whenever data came back, even when an exception was
		/// also reported, and a ProductResult that is already set is kept. Returns false only when
		/// the PassFail carries an exception.
		/// </summary>
		private async Task<bool> PurchaseMainOrdersAsync(OrderCheckout mainOrderCheckout, bool isPurchasingVip, bool isGuest, string email, string stageId)
		{
			PassFail<OrderConfirmationData> mainPassFail = await PurchaseOrderUpdateStateAsync(isGuest, email, isPurchasingVip, mainOrderCheckout, stageId);
			OrderConfirmationData data = mainPassFail.Data;
			if (data != null)
			{
				if (data.IsPurchasingVip.HasValue)
				{
					this.CheckoutData.IsPurchasingVip = data.IsPurchasingVip.Value;
				}
				this.CheckoutData.Confirmation = data.Confirmation;
				this.CheckoutData.TeeTimeResult = data.TeeTimeResult;
				if (this.CheckoutData.ProductResult == null)
				{
					this.CheckoutData.ProductResult = data.ProductResult;
				}

				this.CheckoutData.TeeTimeFailResult = data.TeeTimeFailResult;
			}
			if (mainPassFail.Exception != null)
			{
				IsPurchasing = false;
				OnPurchaseException(mainPassFail.Exception);
				return false;
			}
			return true;
		}
		private async Task<bool> PurchaseGuestOrdersAsync(OrderCheckout guestOrderCheckout, bool isPurchasingVip, bool isGuest, string email, string stageId)
		{
			// A null guest order counts as success. Otherwise the guest fields are always
			// overwritten, and they become null when no data came back.
			if (guestOrderCheckout != null)
			{
				PassFail<OrderConfirmationData> guestPassFail = await PurchaseOrderUpdateStateAsync(isGuest, email, isPurchasingVip, guestOrderCheckout, stageId);
				OrderConfirmationData data = guestPassFail.Data;
				this.CheckoutData.GuestConfirmation = data?.Confirmation;
				this.CheckoutData.GuestTeeTimeResult = data?.TeeTimeResult;
				this.CheckoutData.GuestProductResult = data?.ProductResult;
				this.CheckoutData.GuestTeeTimeFailResult = data?.TeeTimeFailResult;
				if (guestPassFail.Exception != null)
				{
					IsPurchasing = false;
					OnPurchaseException(guestPassFail.Exception);
					return false;
				}
			}
			return true;
		}
		private async Task<bool> PurchaseAlternateOrdersAsync(OrderCheckout alternateOrderCheckout, bool isPurchasingVip, bool isGuest, string email, string stageId)
		{
			// Same rules as the guest step: a null alternate order succeeds, and the alternate
			// fields become null when no data came back.
			if (alternateOrderCheckout != null)
			{
				PassFail<OrderConfirmationData> alternatePassFail = await PurchaseOrderUpdateStateAsync(isGuest, email, isPurchasingVip, alternateOrderCheckout, stageId);
				OrderConfirmationData data = alternatePassFail.Data;
				this.CheckoutData.AlternateConfirmation = data?.Confirmation;
				this.CheckoutData.AlternateTeeTimeResult = data?.TeeTimeResult;
				this.CheckoutData.AlternateProductResult = data?.ProductResult;
				this.CheckoutData.AlternateTeeTimeFailResult = data?.TeeTimeFailResult;

				if (alternatePassFail.Exception != null)
				{
					IsPurchasing = false;
					OnPurchaseException(alternatePassFail.Exception);
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Partners are bought one by one, and the loop stops at the first exception. Example: with
		/// three partners and the second failing, PartnersCheckoutData holds only the first. The
		/// user profile is refreshed either way, and the failure is reported afterwards.
		/// </summary>
		private async Task<bool> PurchasePartnersOrdersAsync(IEnumerable<PartnerOrderCheckout> partnersOrdersCheckout, bool isPurchasingVip, bool isGuest, string email, string stageId)
		{
			if (partnersOrdersCheckout != null)
			{
				var partnerCheckoutInfo = new List<PartnerConfirmationData>();
				PassFail<OrderConfirmationData> buddyPassFail = null;
				foreach (PartnerOrderCheckout partnerOrder in partnersOrdersCheckout)
				{
					buddyPassFail = await PurchaseOrderUpdateStateAsync(isGuest, email, isPurchasingVip, partnerOrder, stageId);
					if (buddyPassFail.Exception != null)
					{
						break;
					}

					partnerCheckoutInfo.Add(new PartnerConfirmationData
					{
						Partner = partnerOrder.PartnerInfo,
						Confirmation = buddyPassFail.Data
					});
				}

				// Replaces any earlier partner data; an empty input gives an empty array.
				this.CheckoutData.PartnersCheckoutData = partnerCheckoutInfo.ToArray();
				CheckoutData.UserProfile = await _authenticationService.GetUserProfileAsync(false);
				if (buddyPassFail?.Exception != null)
				{
					IsPurchasing = false;
					OnPurchaseException(buddyPassFail.Exception);
					return false;
				}
			}
			return true;
		}
		private async Task PurchaseFeaturedProductsOrder(bool isGuest, GuestInfo guestInfo, TeeTimeProductPurchaseEventArgs args)
		{
			// Runs only when the cart has at least one product, and a null cart counts as empty.
			if ((CheckoutData.CartProducts?.Any()).GetValueOrDefault())
			{
				await PurchaseFeaturedProductsAsync(isGuest, guestInfo, args.Cvv);
			}
		}
		/// <summary>
		/// Never throws for purchase errors: any exception is stored on the returned PassFail, and
		/// a fixed failure message is put into CheckoutData. The invoice is fetched first, then the
		/// payment is chosen, then the order is placed with the facility's coordinates.
		/// </summary>
		protected async Task<PassFail<ProductOrder>> PurchaseFeaturedProductsAsync(bool isGuest, GuestInfo guestInfo, string cvv)
		{
			var passFail = new PassFail<ProductOrder>();
			try
			{
				var userData = new UserData
				{
					Email = guestInfo.EmailAddress,
					FirstName = guestInfo.FirstName,
					LastName = guestInfo.LastName,
					Phone = guestInfo.PhoneNumber,
					IsGuest = isGuest
				};
				ProductInvoice productInvoice = await _featuredProductsService.GetFeaturedProductsInvoiceAsync(userData, this.CheckoutData.FacilityId, this.CheckoutData.CartProducts);

				// Guests pay with the guest wallet's card, and signed-in users pay with the
				// selected saved card.
				PaymentMethod paymentMethod = GetVerifiedPayment(isGuest, cvv);

				var orderConfirmation = await _featuredProductsService.PurchaseFeaturedProductsAsync(
																userData,
																productInvoice,
																paymentMethod,
																new Location
																{
																	lat = CheckoutData.Facility.Latitude,
																	lng = CheckoutData.Facility.Longitude
																});

				passFail.Data = orderConfirmation;
				// On success, both the raw order number and the converted order summary are stored
				// for the confirmation data.
				CheckoutData.FeaturedProductsOrderNumber = orderConfirmation?.OrderNumber;
				this.CheckoutData.FeaturedProductsOrder = GetProductOrderFromConfirmation(orderConfirmation);
			}
			catch (Exception ex)
			{
				passFail.Exception = ex;
				this.CheckoutData.FeaturedProductsFailResult = new ErrorMessageCode { Message = CourseAppsResources.FeaturedProductsPurchaseFailed };
			}

			return passFail;
		}


		/// <summary>
		/// Flattens the API order into FeaturedProductsOrder, unwrapping each money value to its
		/// Value. A null order gives an object with every field null, because each chain starts
		/// with productOrder?.
		/// </summary>
		private FeaturedProductsOrder GetProductOrderFromConfirmation(CyleRa.Business.CyleraAPI.Models.Products.ProductOrder productOrder)
		{
			return new FeaturedProductsOrder
			{
				DateCreated = productOrder?.DateCreated,
				Discount = productOrder?.Discount?.Value,
				GrandTotal = productOrder?.GrandTotal?.Value,
				GreenFeeIncluded = productOrder?.GreenFeeIncluded,
				Items = productOrder?.Items?.Select(x => new FeaturedProductsOrderItem
				{
					ProductId = x.ProductId,
					ProductName = x.ProductName,
					ProductPrice = x.ProductPrice?.Value,
					ProductType = x.ProductType,
					Quantity = x.Quantity,
					VariantId = x.VariantId
				}).ToList(),
				Fees = productOrder?.Fees?.Select(x => new FeaturedProductsOrderFee
				{
					Name = x.Name,
					Amount = x.Amount?.Value
				}).ToList(),
				Notes = productOrder?.Notes,
				OrderId = productOrder?.OrderId,
				OrderNumber = productOrder?.OrderNumber,
				OrderStatus = productOrder?.OrderStatus,
				Payment = productOrder?.Payment.TotalAmount?.Value,
				Status = productOrder?.Status.Name,
				Subtotal = productOrder?.Subtotal.Value,
				TotalPayment = productOrder?.TotalPayment?.Value,
				TotalTaxes = productOrder?.TotalTaxes?.Value
			};
		}

		/// <summary>
		/// For a guest this uses the guest wallet's card. Otherwise it uses the saved card matching
		/// the selected option id, with 0 when there is no payment selection. A missing wallet
		/// yields a null card, which is passed to PaymentMethodUtil as is.
		/// </summary>
		public PaymentMethod GetVerifiedPayment(bool isGuest, string cvv = null)
		{
			int selectedPaymentOptionId = this.CheckoutData.Payment?.SelectedPaymentOptionId ?? 0;
			CreditCardPaymentOption creditCard = isGuest ? this._paymentManager?.GuestWallet?.CreditCard : this._paymentManager?.Wallet?.GetCreditCard(selectedPaymentOptionId);

			PaymentMethod paymentMethod = PaymentMethodUtil.GetPaymentMethod(creditCard, cvv);
			return paymentMethod;
		}

		#region Analytics
		protected override void OnPurchaseSuccess(ReservationConfirmation teeTimeResult,PurchaseDetail productResult)
		{
			// Does not call the base implementation: success is handled here only by logging a
			// purchase event and posting to Valnolor.
			AppAnalytics.LogPurchaseEvent();
			LogValnolorAnalytics(teeTimeResult);
		}
		protected virtual void LogValnolorAnalytics(ReservationConfirmation teeTimeResult)
		{
			// This runs on the thread pool and is not awaited, so the purchase flow never waits
			// for Valnolor. Errors only reach the console.
			Task.Run(async () =>
			{
				try
				{
					// Resolves the authentication service through Locator instead of the injected
					// field. A guest without a profile is identified by their email for both the
					// id and the user name.
					UserProfile userProfile = await Locator.Get<IAuthenticationService>().GetUserProfileAsync(false);
					string guid = userProfile?.Guid ?? CheckoutData.GuestEmailAddress;
					string userName = userProfile?.Username ?? CheckoutData.GuestEmailAddress;
					ValnolorAnalyticsUtil.PostPurchase(CheckoutData, teeTimeResult, guid);
					ValnolorAnalyticsUtil.OnRegisterIDLink(guid, userName);

				}
				catch (Exception ex)
				{
					System.Console.WriteLine(ex.Message);
				}
			});
		}

		/// <summary>
		/// Logs only when the VIP choice differs from the last one logged. Example: field false,
		/// called with true, logs the change as from checkout, or from the interstitial after a
		/// primary pop-up action, then stores true; a second call with true logs nothing.
		/// </summary>
		public virtual void AddOrRemoveMembershipFromCartForAnalytics(bool isPurchaseVip)
		{
			try
			{
				if (this.isPurchaseVip == isPurchaseVip)
				{
					return;
				}
				MembershipInfoScreen actionType;
				if (isPurchaseVipFromInterstitial == true)
				{
					 actionType = MembershipInfoScreen.interstitial;
				}
				else
				{
					actionType = MembershipInfoScreen.checkout;

				}
				// The interstitial mark is cleared after one use, so later changes are tagged as
				// checkout unless the pop-up is used again.
				isPurchaseVipFromInterstitial = false;

				AppAnalytics.LogCheckoutAddOrRemoveCartMembershipEvent(isPurchaseVip, actionType);
				this.isPurchaseVip = isPurchaseVip;

			}
			catch (Exception)
			{
			}
		}
		public override void OnCharitiesFirstTimeLoaded()
		{
			base.OnCharitiesFirstTimeLoaded();
			// Logs the charity impression only after the base handling completes without throwing.
			AppAnalytics.LogCharityImpressionsCustomEvent();

		}
		protected override void OnPurchaseException(Exception exception)
		{
			// Logs to analytics before the base handling, so the error is recorded even if the
			// base handling throws.
			AppAnalytics.LogPurchaseError(exception);
			base.OnPurchaseException(exception);
		}
		#endregion
	}
}

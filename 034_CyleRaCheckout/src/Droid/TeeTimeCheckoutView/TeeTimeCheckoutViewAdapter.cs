/*
 * Drives a RecyclerView that lays out a checkout screen as one flat list of rows. The rows run in
 * this order: facility and tee-time details, optional VIP, savings and bay-reservation rows, the
 * invoice, then split payment, tee-time protection, payment, CVV, promo-code, charity, VOX and
 * opt-in sections. ItemCount sums the size of each visible section, and GetTypeIndex walks the
 * same sections to turn a position into a view type plus an index within its section.
 * OnCreateViewHolder, GetViewHolder and OnBindViewHolder all depend on that mapping, so any
 * section added or reordered must be changed in both walks. The host sets the public properties
 * and handlers, and hears user choices through the exposed events and actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading.Transformations;
using CyleRa.Checkout.Droid.TeeTimeCheckoutView;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model;
using static CyleRa.Checkout.Model.CharitableDonation;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.RedeemPromoCodes;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.VIP;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.EventArguments;
using AView = Android.Views.View;
using Activity = Android.App.Activity;
using Android.Content.Res;
using CyleRa.Checkout.Model.PayDetail;

namespace CyleRa.Checkout.Droid.TeeTimeCheckoutView
{
	public class TeeTimeCheckoutViewAdapter : RecyclerView.Adapter, ITeeTimeCheckoutScreen, IFacilityTeeTimeScreen
	{
		public TeeTimeProtectionItems TeeTimeProtectionItems { get; set; }
		/// <summary>
		/// False when no protection items are set, which removes both tee-time protection rows from
		/// ItemCount and GetTypeIndex.
		/// </summary>
		protected bool IsTeeTimeProtectionAvailable => TeeTimeProtectionItems?.IsTeeTimeProtectionAvailable ?? false;
		public EventHandler<StringEventArgs> OnKeyActionEvent;
		public EventHandler<StringEventArgs> OnRemovePromoCodeEvent;
		public EventHandler<BoolEventArgs> OnPurchaseVipChangeEvent;
		public Action<EstimatedSavings> OnEstimatedSavingsClickAction;
		public Action OnPriceDetailsExpanded;
		public Action<SelectedDonation, Color, CharityConfig,decimal> ShowCustomCharityAmountView;
		public EventHandler OnSplitPaymentChangeEvent;
		public EventHandler OnSplitPaymentOverlayEvent;
		public EventHandler ShowDelayedPaymentDetailsEvent;
		public EventHandler ShowPrepaidRequiredDetailsEvent;
		public EventHandler<int> ShowBayReservationDetailsEvent;
		public VipProductCheckoutData VipProductData { get; set; }
		public VipProduct Product { get; set; }
		public decimal? ProductPrice { get; set; }
		public EventHandler<bool> BrandsTapped;
		public EventHandler <List<CharitableDonation>> OnDonationChangeEvent;
		public EstimatedSavings EstimatedSavings { get; set; }
		public Action<bool> ToggleAddTeeTimeProtection;
		public Action<bool> ToggleLoyaltyPointsEvent;
		public Action TrackLoyaltyImpression;
		protected readonly LayoutInflater layoutInflater;
		private SwitchCompat _voxElectionSwitch;
		private SwitchCompat _optinElectionSwitch;
		private SwitchCompat _splitPaymentSwitch;
		private TextView _splitPaymentOverlayAction;
		/// <summary>
		/// Kept as a field so the same delegate instance can be removed in the SplitPaymentSwitch
		/// setter; a new lambda would not match on unsubscribe.
		/// </summary>
		private readonly EventHandler<CompoundButton.CheckedChangeEventArgs> SplitPaymentChangedListener;
		protected bool _lastVoxElection;
		protected bool _lastOptinElection;
		private bool _isPurchasing;

		protected Activity activity;
		public CheckoutEligiblePromoCodesCardView checkoutEligiblePromoCodesCardView;
		/// <summary>
		/// Stays -1 until a CVV row is located; GetTypeIndex later sets it to the absolute adapter
		/// position of that row.
		/// </summary>
		public int CvvPosition { get; set; } = -1;
		public Action ShowCvvInfoAction;
		public CvvInputViewHolder cvvViewHolder;
		protected Context context;
		protected CharityConfig charity;
		private bool IsVipHeaderShowing;
		public TeeTimeCheckoutViewAdapter(Context context)
		{
			// Null when the context is not an Activity, and that null is what reaches
			// PurchaseVipViewHolder.LoadUrl and SetLoyaltyValue.
			activity = context as Activity;
			layoutInflater = LayoutInflater.From(context);
			SplitPaymentChangedListener = (sender,e) => OnSplitPaymentChangeEvent?.Invoke(sender, e);
			// Resets the shared static expanded state from the flow resource each time an adapter
			// is built.
			CheckoutUiUtil.IsPriceDetailsExpanded = TeeTimeCheckoutFlowResource.IsCheckoutPriceDetailsExpanded;
			// This is a virtual call from the constructor, so an override runs before the body of
			// any derived constructor and cannot rely on fields that constructor sets.
			SetupViewTypes();
		}

		/// <summary>
		/// An app's adapter that lists its own rows numbers the view types again here.
		/// </summary>
		protected virtual void SetupViewTypes()
		{
		}

		/// <summary>
		/// The title of a section header row; an app's adapter that titles its sections overrides it.
		/// </summary>
		protected virtual string GetHeaderSectionText(int viewType) => string.Empty;

		public virtual void RestoreInstanceState(Bundle state, bool isPurchasingVip)
		{
			// Always applied. The saved elections are read only when a bundle exists, and
			// Bundle.GetBoolean gives false for a missing key.
			IsVipSwitchOn = isPurchasingVip;
			if (state != null)
			{
				_lastVoxElection = state.GetBoolean(VoxElectionStateKey);
				_lastOptinElection = state.GetBoolean(OptinelectionStateKey);
			}
		}

		public virtual void SaveInstanceState(Bundle state)
		{
			state.PutBoolean(VoxElectionStateKey, _lastVoxElection);
			state.PutBoolean(OptinelectionStateKey, _lastOptinElection);
		}

		public bool IsVipSwitchOn { get; set; }
		public bool IsReloadingSideCart { get; set; }
		/// <summary>
		/// Reads the live switch once a VOX row has been created, and otherwise the last stored
		/// election; IsOptInElected does the same for opt-in.
		/// </summary>
		public bool IsVoxElected => _voxElectionSwitch?.Checked ?? _lastVoxElection;
		public bool IsOptInElected => _optinElectionSwitch?.Checked ?? _lastOptinElection;

		public FacilitySummary FacilitySummary { get; set; }
		public List<Charity> Charities { get; set; } = new List<Charity>();
		public DateTime TeeTimeDateTime { get; set; }
		public string TeeTimeRateName { get; set; }
		public string RestrictedRateMessage { get; set; }
		public IList<RateTag> TeeTimeRateTags { get; set; }
		public string CurrencyCode { get; set; }

		public TeeTimeCheckoutInvoicePaymentBill InvoiceBill { get; set; }
		public bool IsPurchaseVipVisible { get; set; }
		public bool IsBayReservationVisible { get; set; }
		public bool IsVoxVisible { get; set; }
		public bool IsSplitPaymentOn { get; set; }
		public bool IsSplitPaymentEnabled { get; set; }
		public bool IsSplitPaymentAvailable { get; set; }
		/// <summary>
		/// Null when LoyaltyInfo or its base earnable points are null.
		/// </summary>
		public decimal? Loyalty => LoyaltyInfo?.TotalBaseEarnablePoints;
		public Loyalty LoyaltyInfo { get; set; }
		public LoyaltyRedemptionDetail LoyaltyRedemptionDetail { get; set; }
		protected readonly ViewAnimationManager _animationManager = new ViewAnimationManager();

		/// <summary>
		/// Lifted comparisons against null are false, so this is true only for positive base points
		/// or a positive allowed discount amount.
		/// </summary>
		public bool HasEarnalbleLoyalty => (Loyalty != null && Loyalty > 0) || LoyaltyInfo?.AllowedLoyaltyDiscountAmount > 0;
		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this is true when the allowed discount exceeds the
		/// resource threshold, or when some redemption points are already applied.
		/// </summary>
		public bool HasLoyaltyPoints => LoyaltyInfo != null && LoyaltyInfo?.AllowedLoyaltyDiscountAmount > TeeTimeCheckoutFlowResource.LoyaltyDiscountAmountThreshold || LoyaltyRedemptionDetail != null && LoyaltyRedemptionDetail?.RedemptionPointsApplied > 0;

		/// <summary>
		/// Empty until a CVV row has been bound, because cvvViewHolder is assigned only in
		/// OnBindViewHolder.
		/// </summary>
		public string CvvNumber => cvvViewHolder?.Cvv ?? "";
		/// <summary>
		/// The conditional operator has the lowest precedence, so this reads (flag &amp;&amp;
		/// option is a credit card) ? card's own flag : false. Any other payment option never
		/// requires a CVV.
		/// </summary>
		public bool IsCvvRequired => TeeTimeCheckoutFlowResource.IsCvvRequired && SelectedPaymentOption is CreditCardPaymentOption cc ? cc.IsCvvRequired : false;

		protected List<CharityConfig> CharityConfigs { get; set; }
		/// <summary>
		/// Static initializers run in text order, so the types below get 0 through 28 and typeCount
		/// ends at 29. An app's adapter can keep numbering with typeCount++.
		/// </summary>
		protected static int typeCount = 0;
		protected static int InviteToPayViewType = typeCount++;
		protected static int FacilityInfoType = typeCount++;
		protected static int TeeTimeDateType = typeCount++;
		protected static int TeeTimeRateType = typeCount++;
		protected static int PurchaseVipHeaderType = typeCount++;
		protected static int PurchaseVipType = typeCount++;
		protected static int EstimatedSavingsType = typeCount++;
		protected static int ByReservationHeaderType = typeCount++;
		protected static int BayReservationType = typeCount++;
		protected static int ReviewAndPayHeaderType = typeCount++;
		protected static int InvoiceType = typeCount++;
		protected static int EligiblePromoCodesCardView = typeCount++;
		protected static int SplitPaymentHeaderType = typeCount++;
		protected static int SplitPaymentType = typeCount++;
		protected static int TeeTimeProtectionHeaderType = typeCount++;
		protected static int TeeTimeProtectionType = typeCount++;
		protected static int ManagePaymentType = typeCount++;
		protected static int CvvInputType = typeCount++;
		protected static int PaymentHeaderType = typeCount++;
		protected static int PaymentActionType = typeCount++;
		protected static int CharityHeaderType = typeCount++;
		protected static int CharityActionType = typeCount++;
		protected static int PromoCodeType = typeCount++;
		protected static int ExtraHeaderType = typeCount++;
		protected static int ExtraType = typeCount++;
		protected static int OptinHeaderType = typeCount++;
		protected static int OptinType = typeCount++;
		protected static int LoyaltyType = typeCount++;
		protected static int LoyaltyPointType = typeCount++;

		/// <summary>
		/// Facility and date rows are always counted when a summary exists; the rate row only with
		/// tags and the loyalty row only with earnable loyalty. The base HasTeeTimeRateTags is
		/// false, so the base adapter never shows a rate row.
		/// </summary>
		protected virtual int RateInfoItemCount => FacilitySummary == null ? 0 : 2 + (HasTeeTimeRateTags ? 1 : 0) + (HasEarnalbleLoyalty ? 1 : 0);
		protected virtual bool HasTeeTimeRateTags => false;
		public View InviteToPayView { get; set; }
		protected bool ShowInviteToPay => InviteToPayView != null;
		/// <summary>
		/// Zero whenever account credit does not apply, even if the bill carries an applied amount.
		/// </summary>
		protected virtual decimal AccountCreditApplied => IsAccountCreditApplicable ? InvoiceBill?.AccountCreditApplied ?? 0 : 0;
		/// <summary>
		/// Zero when no bill is set, which makes ItemCount zero, so whenever rows exist InvoiceBill
		/// is non-null.
		/// </summary>
		protected virtual int InvoiceLineItemCount => InvoiceBill?.DisplayCount ?? 0;

		protected bool ShowPrepaidRequirement => InvoiceBill?.ShowPrepaidRequired ?? false;
		protected bool ShowSchedulePayment => InvoiceBill?.ShowScheduledPaymentItem ?? false;
		protected int LastInvoiceSectionRowIndex => InvoiceLineItemCount - 1;

		/// <summary>
		/// Example: with DisplayCount 5 the last invoice index is 4; when a prepaid-required row is
		/// shown it takes index 4 and the scheduled payment moves to 3.
		/// </summary>
		protected int ShowSchedulePaymentRowIndex => ShowPrepaidRequirement ? LastInvoiceSectionRowIndex - 1 : LastInvoiceSectionRowIndex;

		public bool IsAccountCreditApplicable { get; set; }
		public bool IsGiftCardApplicable { get; set; }
		public bool IsUsBasedAccount { get; set; }
		public bool IsOptinConfigEnabled { get; set; }
		public List<string> PromoCodes { get; set; }
		/// <summary>
		/// Copies an incoming list into a List; null stays null, which PromoCodeCount treats as
		/// zero codes.
		/// </summary>
		IList<string> ITeeTimeCheckoutScreen.PromoCodes { get => PromoCodes; set => PromoCodes = value?.ToList(); }
		public VipProductType ProductType { get; set; }
		protected virtual int PromoCodeCount => PromoCodes?.Count ?? 0;

		protected static string PurchaseVipStateKey = "PurchaseVipStateKey";
		protected static string VoxElectionStateKey = "VoxElectionStateKey";
		protected static string OptinelectionStateKey = "OptinElectionStateKey";
		public PaymentOptionBase SelectedPaymentOption { get; set; }
		/// <summary>
		/// The getter is protected. The setter posts the enabled state to each VOX and opt-in
		/// switch already created, so the switches update on the UI thread after the flag changes.
		/// </summary>
		public bool IsPurchasing
		{
			protected get => _isPurchasing;

			set
			{
				_isPurchasing = value;
				PostEnableNotPurchasing(_voxElectionSwitch);
				PostEnableNotPurchasing(_optinElectionSwitch);
			}
		}

		/// <summary>
		/// Removes the listener from the previous switch before attaching to the new one. Recreated
		/// holders then do not leave extra handlers, and each toggle raises
		/// OnSplitPaymentChangeEvent once.
		/// </summary>
		public SwitchCompat SplitPaymentSwitch {
			get => _splitPaymentSwitch;

			set
			{
				if (_splitPaymentSwitch != null)
				{
					_splitPaymentSwitch.CheckedChange -= SplitPaymentChangedListener;
				}
				_splitPaymentSwitch = value;

				if (_splitPaymentSwitch != null)
				{
					_splitPaymentSwitch.CheckedChange += SplitPaymentChangedListener;
				}
			}
		}

		/// <summary>
		/// Detaches and reattaches the overlay event the same way. The delegate held in
		/// OnSplitPaymentOverlayEvent at the time of the call is the one attached.
		/// </summary>
		public TextView SplitPaymentOverlayAction
		{
			get => _splitPaymentOverlayAction;

			set
			{
				if (_splitPaymentOverlayAction != null)
				{
					_splitPaymentOverlayAction.Click -= OnSplitPaymentOverlayEvent;
				}
				_splitPaymentOverlayAction = value;

				if (_splitPaymentOverlayAction != null)
				{
					_splitPaymentOverlayAction.Click += OnSplitPaymentOverlayEvent;
				}
			}
		}

		/// <summary>
		/// Reads _isPurchasing when the posted action runs, not when it was queued, so the latest
		/// IsPurchasing value wins.
		/// </summary>
		protected void PostEnableNotPurchasing(View view)
		{
			if (view != null)
			{
				view.Post(() => view.Enabled = !_isPurchasing);
			}
		}

		/// <summary>
		/// Ranges from 1 to 3: one base action, plus one each for applicable account credit and
		/// gift card.
		/// </summary>
		protected virtual int PaymentActionCount
		{
			get
			{
				var num = 1;
				if (IsAccountCreditApplicable)
					num++;
				if (IsGiftCardApplicable)
					num++;
				return num;
			}
		}

		/// <summary>
		/// Every type listed here is inflated from the same section header layout. An app's adapter
		/// can add its own header types by overriding this.
		/// </summary>
		protected virtual bool IsHeaderViewType(int viewType)
		{
			return viewType == PurchaseVipHeaderType ||
			viewType == ByReservationHeaderType ||
			viewType == SplitPaymentHeaderType ||
			viewType == CharityHeaderType ||
			viewType == ReviewAndPayHeaderType ||
			viewType == TeeTimeProtectionHeaderType ||
			viewType == PaymentHeaderType ||
			viewType == ExtraHeaderType ||
			viewType == OptinHeaderType;
		}

		/// <summary>
		/// Must add up to exactly the rows GetTypeIndex can map. Example: a facility summary
		/// without loyalty (2), four invoice lines (1 header + 4), payment header and manage row
		/// (2) and one payment action give 10 rows.
		/// </summary>
		public override int ItemCount
		{
			get
			{
				// No invoice lines means an empty list, even if other sections are flagged
				// visible.
				if (InvoiceLineItemCount == 0)
				{
					return 0;
				}

				var count = 0;

				if (ShowInviteToPay) { count++; }
				count += RateInfoItemCount;
				if (IsPurchaseVipVisible) count += 2;
				if (EstimatedSavings?.IsEstimatedSavingsVisible == true)
					count += 1;
				if (checkoutEligiblePromoCodesCardView != null)
					count += 1;
				if (IsBayReservationVisible)
					count += 2;

				count += 1 + InvoiceLineItemCount; //invoice items

				if (IsSplitPaymentAvailable)
					count += 2;
				if (IsTeeTimeProtectionAvailable)
					count += 2;
				// IsCharityVisible must only be true once SetCharities has created CharityConfigs,
				// or this dereference fails.
				if (IsCharityVisible)
					count += 1 + CharityConfigs.Count;

				count += 1;// payment header
				count += 1;// manage payment

				if (IsCvvRequired)
				{
					count++; //cvv action field
					CvvPosition = count;
				}

				count += PaymentActionCount;

				count += PromoCodeCount;
				if (IsVoxVisible)
					count += 2;

				// Both opt-in rows appear only while the user has not opted in and the opt-in
				// config is on.
				if (!IsUserOptedIn && IsOptinConfigEnabled)
					count += 2;

				return count;
			}
		}
		public bool IsCharityVisible { get; set; }
		public bool IsUserOptedIn { set; get; }

		/// <summary>
		/// The view type is the first item of the mapping; the section index is not needed here.
		/// </summary>
		public override int GetItemViewType(int position) => GetTypeIndex(position).Item1;

		/// <summary>
		/// Subtracts the size of each visible section from position in turn, and returns the type
		/// plus the position that remains within the section. Example, with the 10-row layout in
		/// ItemCount: position 7 drops 2 info rows to 5, the review header to 4, and the four
		/// invoice rows to 0, so it maps to PaymentHeaderType.
		/// </summary>
		protected virtual Tuple<int, int> GetTypeIndex(int position)
		{
			var adapterPosition = position;
			if (ShowInviteToPay)
			{
				// The post-decrement compares the original position and then leaves it reduced by
				// one for the sections below. The returned index for this single row is therefore
				// -1.
				if(position-- == 0)
				{
					return new Tuple<int, int>(InviteToPayViewType, position);
				}
			}

			var infoCount = RateInfoItemCount;
			// Rows 0 and 1 are facility and date. With earnable loyalty, row 2 is loyalty and row
			// 3 the rate; otherwise row 2 is the rate. The count decides which of these exist.
			if (position < infoCount)
			{
				var type = FacilityInfoType;
				if (position == 1)
					type = TeeTimeDateType;
				else if (HasEarnalbleLoyalty)
				{
					if (position == 2)
						type = LoyaltyType;
					else if (position == 3)
						type = TeeTimeRateType;
				}
				else if (position == 2)
					type = TeeTimeRateType;
				return new Tuple<int, int>(type, position);
			}

			position -= infoCount;
			if (IsPurchaseVipVisible)
			{
				if(position == 0)
				{
					return new Tuple<int, int>(PurchaseVipHeaderType, position);
				}
				position--;
				if(position == 0)
				{
					return new Tuple<int, int>(PurchaseVipType, position);
				}
				position--;
			}
			if (EstimatedSavings?.IsEstimatedSavingsVisible == true)
			{
				if(position == 0)
				{
					return new Tuple<int, int>(EstimatedSavingsType,position);
				}
				position--;
			}
			if (IsBayReservationVisible)
			{
				if(position == 0)
				{
					return new Tuple<int, int>(ByReservationHeaderType, position);
				}
				position--;
				if(position == 0)
				{
					return new Tuple<int, int>(BayReservationType, position);
				}
				position--;
			}
			if(position == 0)
			{
				return new Tuple<int, int>(ReviewAndPayHeaderType, position);
			}

			position--;
			var invoiceCount = InvoiceLineItemCount;
			if (position < invoiceCount)
			{
				// When loyalty points apply, the last invoice slot is replaced by the loyalty
				// points row, so it is not bound as a line item.
				if(position == invoiceCount - 1 && HasLoyaltyPoints)
					return new Tuple<int, int>(LoyaltyPointType, position);

				return new Tuple<int, int>(InvoiceType, position);
			}

			position -= invoiceCount;
			if (checkoutEligiblePromoCodesCardView != null)
			{
				// Single-row sections use the same post-decrement pattern, so a miss leaves
				// position one lower for the next section.
				if (position-- == 0)
				{
					return new Tuple<int, int>(EligiblePromoCodesCardView, position);
				}
			}
			if (IsSplitPaymentAvailable)
			{
				if(position-- == 0)
				{
					return new Tuple<int, int>(SplitPaymentHeaderType, position);
				}
				if(position-- == 0)
				{
					return new Tuple<int, int>(SplitPaymentType, position);
				}
			}
			if (IsTeeTimeProtectionAvailable)
			{
				if(position-- == 0)
				{
					return new Tuple<int, int>(TeeTimeProtectionHeaderType, position);
				}
				if(position-- == 0)
				{
					return new Tuple<int, int>(TeeTimeProtectionType, position);
				}
			}

			if(position == 0)
			{
				return new Tuple<int, int>(PaymentHeaderType, position);
			}

			position--;
			if (position == 0)
			{
				return new Tuple<int, int>(ManagePaymentType, position);
			}

			position--;

			if (IsCvvRequired)
			{
				if (position == 0)
				{
					// Records the absolute adapter position, saved before any subtraction, so
					// callers can find the CVV row.
					CvvPosition = adapterPosition;
					return new Tuple<int, int>(CvvInputType, position);
				}

				position--;
			}

			var paymentCount = PaymentActionCount;
			if (position < paymentCount)
			{
				return new Tuple<int, int>(PaymentActionType, position);
			}

			position -= paymentCount;
			var promoCount = PromoCodeCount;

			if (position < promoCount)
			{
				return new Tuple<int, int>(PromoCodeType, position);
			}

			position -= promoCount;
			if (IsCharityVisible)
			{
				if(position == 0)
				{
					return new Tuple<int, int>(CharityHeaderType, position);
				}
				position--;
				var charityCount = CharityConfigs.Count;
				if (position < charityCount)
				{
					return new Tuple<int, int>(CharityActionType, position);
				}

				position -= charityCount;
			}
			if (IsVoxVisible)
			{
				if(position == 0)
				{
					return new Tuple<int, int>(ExtraHeaderType, position);
				}
				position--;
				if(position == 0)
				{
					return new Tuple<int, int>(ExtraType, position);
				}
				position--;
			}
			if (!IsUserOptedIn && IsOptinConfigEnabled)
			{
				if(position == 0)
				{
					return new Tuple<int, int>(OptinHeaderType, position);
				}
				position--;
				if(position == 0)
				{
					return new Tuple<int, int>(OptinType, position);
				}
				position--;
			}

			// Reached only when position is at or past ItemCount, or when the two section walks
			// disagree.
			throw new Exception("Code changes here must be consistent with ItemCount");
		}

		/// <summary>
		/// Builds the holder, then attaches handlers based on what it is. The ISingleActionView
		/// check runs first, so a holder matching it gets only the key-action wiring.
		/// </summary>
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var viewHolder = GetViewHolder(parent, viewType);
			if (viewHolder is ISingleActionView)
			{
				var view = viewHolder as ISingleActionView;
				view.OnPress += OnKeyActionEvent;
			}
			else if (viewHolder is PromoCodeRemoveViewHolder)
			{
				var view = viewHolder as IPromoCodeRemoveView;
				view.OnRemovePromoCode += OnRemovePromoCodeEvent;
			}
			else if (viewType == ExtraType)
			{
				var voxView = viewHolder as VoxViewHolder;
				// Keeps the latest VOX switch so IsVoxElected can read it live; election changes
				// are also mirrored into _lastVoxElection for state saving and rebinding.
				_voxElectionSwitch = voxView.ElectionSwitch;
				CheckoutUiUtil.SetVoxUi(voxView);
				voxView.OnPolicyPress += OnKeyActionEvent;
				voxView.OnElectionChange += (sender, e) =>
				{
					_lastVoxElection = e.Value;
				};
			}
			else if (viewType == OptinType && IsOptinConfigEnabled)
			{
				var optionView = viewHolder as OptinToggleViewHolder;
				optionView.OnAgreementTextPress += OnKeyActionEvent;
				_optinElectionSwitch = optionView.OptinSwitch;
				// The context field is assigned only here, so ShowDialog has a context only after
				// an opt-in row has been created.
				context = parent.Context;
			
				var resources = context.Resources;
				// The copy is enabled only when pop-up text exists to show.
				optionView.OptinCopy.Enabled = !string.IsNullOrWhiteSpace(TeeTimeCheckoutFlowResource.EmailOptInPopUpText);
				optionView.OptinCopy.TextFormatted = UIUtil.FromHtml(TeeTimeCheckoutFlowResource.EmailOptInLabelHtml, "-");
				optionView.OnUserOptinChanged += (sender, e) => _lastOptinElection = e.Value;
			}
			return viewHolder;
		}
		
		/// <summary>
		/// Maps each view type to its layout and holder type. An app's adapter can override this to
		/// add types, keeping GetTypeIndex and ItemCount in step.
		/// </summary>
		protected virtual RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
		{
			if (IsHeaderViewType(viewType))
			{
				var sectionHeaderView = this.InflateView<LinearLayout>(Resource.Layout.item_section_header_checkout_module_new, parent);
				return new SingleViewHolder<LinearLayout>(sectionHeaderView);
			}
			else if (viewType == InviteToPayViewType)
			{
				// Wraps the host-supplied view instead of inflating one, so this row always shows
				// that single view instance.
				return new SingleViewHolder<View>(InviteToPayView);
			}
			else if (viewType == FacilityInfoType)
			{
				var view = InflateView(Resource.Layout.item_facility_info_reviews_checkout_module, parent);
				return new FacilityInfoReviewsViewHolder(view);
			}
			else if (viewType == TeeTimeDateType)
			{
				var view = InflateView(Resource.Layout.item_tee_time_date_checkout_module, parent);
				return new TeeTimeDateViewHolder(view);
			}
			else if (viewType == TeeTimeRateType)
			{
				var view = InflateView(Resource.Layout.item_tee_time_rate_checkout_module, parent);
				return new TeeTimeRateViewHolder(view);
			}
			else if (viewType == PurchaseVipType)
			{
				var view = InflateView(Resource.Layout.item_purchase_vip, parent);
				return new PurchaseVipViewHolder(view);
			}
			else if (viewType == EstimatedSavingsType)
			{
				var view = InflateView(Resource.Layout.item_estimated_savings, parent);
				return new EstimatedSavingsViewHolder(view);
			}
			else if (viewType == BayReservationType)
			{
				var view = InflateView(Resource.Layout.item_bay_reservation, parent);
				return new BayReservationViewHolder(view);
			}
			else if (viewType == InvoiceType)
			{
				var view = InflateView(Resource.Layout.item_line_item_checkout_module, parent);
				return new LineItemViewHolder(view);
			}
			else if (viewType == EligiblePromoCodesCardView)
			{
				var view = InflateView(Resource.Layout.item_checkout_eligiable_promo_view, parent);
				return new EligiablePromoCodesCardViewHolder(view);
			}
			else if (viewType == SplitPaymentType)
			{
				var view = this.InflateView<AView>(
						Resource.Layout.item_split_payment_checkout_module,
								parent
							);
				var viewHolder = new SplitPaymentViewHolder(view);
				// Routes the new holder's controls through the properties above, so the listeners
				// move to the most recently created split-payment row.
				SplitPaymentSwitch = viewHolder.SplitPaymentSwitch;
				SplitPaymentOverlayAction = viewHolder.SplitPaymentOverlayAction;
				return viewHolder;
			}
			else if (viewType == TeeTimeProtectionType)
			{
				var view = this.InflateView<AView>(Resource.Layout.item_tee_time_protection, parent);
				return new TeeTimeProtectionViewHolder(view);
			}
			else if (viewType == CharityActionType)
			{
				var view = InflateView(Resource.Layout.item_charity_section, parent);
				return new CheckoutCharityViewHolder(view);
			}
			else if (viewType == ManagePaymentType)
			{
				var view = InflateView(Resource.Layout.item_payment_method_checkout_module, parent);
				return new PaymentMethodViewHolder(view);
			}
			else if (viewType == CvvInputType)
			{
				var view = InflateView(Resource.Layout.item_cvv_input, parent);
				return new CvvInputViewHolder(view);
			}
			else if (viewType == PaymentActionType)
			{
				var view = InflateView(Resource.Layout.item_payment_action_checkout_module, parent);
				return new PaymentActionViewHolder(view);
			}
			else if (viewType == PromoCodeType)
			{
				var view = InflateView(Resource.Layout.item_promo_code_remove, parent);
				return new PromoCodeRemoveViewHolder(view);
			}
			else if (viewType == ExtraType)
			{
				var view = InflateView(Resource.Layout.item_vox_elect, parent);
				return new VoxViewHolder(view);
			}
			else if (viewType == OptinType && IsOptinConfigEnabled)
			{
				var view = InflateView(Resource.Layout.item_optin_checkout_module, parent);
				return new OptinToggleViewHolder(view);
			}
			else if (viewType == LoyaltyType)
			{
				var view = this.InflateView<AView>(
					Resource.Layout.item_loyalty,
							parent
						);

				return new LoyaltyViewHolder(view);
			}
			else if (viewType == LoyaltyPointType)
			{
				var view = this.InflateView<AView>(Resource.Layout.item_loyalty_points, parent);
				return new LoyaltyPointsViewHolder(view);
			}
			
			// Any type from GetItemViewType that no branch handles ends here, including OptinType
			// while the opt-in config is off.
			throw new Exception("Code changes here must be consistenty with GetItemViewType");
		}

		protected View InflateView(int layoutResId, ViewGroup parent) => this.InflateView<View>(layoutResId, parent);

		protected V InflateView<V>(int layoutResId, ViewGroup parent) where V : View
		{
			// Passing false for attachToRoot uses the parent only for layout parameters;
			// RecyclerView attaches the view itself.
			return layoutInflater.Inflate(layoutResId, parent, false) as V;
		}

		/// <summary>
		/// Maps the position again and fills the holder from the adapter's current properties,
		/// using the section index for repeated rows such as invoice lines, payment actions, promo
		/// codes and charities.
		/// </summary>
		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var typeIndex = GetTypeIndex(position);
			var type = typeIndex.Item1;
			var index = typeIndex.Item2;

			if (IsHeaderViewType(type))
			{
				// Fades in the VIP header only on its first bind. The flag is never cleared in
				// this class, so later binds show it without animation.
				if (!IsVipHeaderShowing && type == PurchaseVipHeaderType)
				{
					IsVipHeaderShowing = true;
					_animationManager.AnimateAlpha(holder, 0, 1);
				}
			}
			else if (type == FacilityInfoType)
				ModuleUiUtil.SetCourseDetails(holder as FacilityInfoReviewsViewHolder, FacilitySummary);
			else if (type == TeeTimeDateType)
				ModuleUiUtil.SetTeeTimeDateTime(holder as TeeTimeDateViewHolder, TeeTimeDateTime);
			else if (type == TeeTimeRateType)
				ModuleUiUtil.SetRateNameTags(holder as TeeTimeRateViewHolder, TeeTimeRateName, TeeTimeRateTags, AnimateRateTags);
			else if (type == PurchaseVipType)
			{
				var holderView = holder as PurchaseVipViewHolder;
				holderView.LoadUrl(VipProductData, IsVipSwitchOn, IsReloadingSideCart,activity);
			}
			else if (type == EstimatedSavingsType)
			{
				var holderView = holder as EstimatedSavingsViewHolder;
				holderView?.SetUi(EstimatedSavings, OnEstimatedSavingsClickAction);
			}
			else if (type == BayReservationType)
			{
				var holderView = holder as BayReservationViewHolder;
				holderView.OnLearnMore = () =>
				{
					// Sends the bill's group size limit, or 0 when there is no bill, to the
					// learn-more handler.
					ShowBayReservationDetailsEvent?.Invoke(this, InvoiceBill?.GroupSizeLimit ?? 0);
				};

				// Virtual-only ranges get the prepaid copy; any other range gets the standard bay
				// reservation copy.
				var copy = FacilitySummary.GolfRange == GolfRange.VirtualOnly
							? TeeTimeCheckoutFlowResource.PrePaidBayReservationCopyHtml 
							: TeeTimeCheckoutFlowResource.BayReservationCopyHtml;

				holderView.MainLabel.TextFormatted = UIUtil.FromHtml(copy, "-");
			}
			else if (type == InvoiceType)
			{
				var holderView = holder as LineItemViewHolder;
				// Passes the charity of whichever charity row was bound most recently, and null
				// before any charity row has been bound.
				var itemsUi = CheckoutUiUtil.GetInvoiceUiItems(index, CurrencyCode, InvoiceBill, () => OnPriceDetailsExpanded(), charity?.Charity);
				holderView.SetUi(itemsUi);
			}
			else if (type == EligiblePromoCodesCardView)
			{
				var holderView = holder as EligiablePromoCodesCardViewHolder;
				holderView.SetUi(checkoutEligiblePromoCodesCardView);
			}
			else if (type == SplitPaymentType)
			{
				var holderView = holder as SplitPaymentViewHolder;
				holderView.MainLabel.Text = TeeTimeCheckoutFlowResource.SplitPaymentInviteFriends;
				holderView.SplitPaymentOverlayAction.Text = TeeTimeCheckoutFlowResource.SplitPaymentHowItWorks;
				// Assigning Checked raises CheckedChange when the state differs. On the switch
				// held by SplitPaymentSwitch, that also fires OnSplitPaymentChangeEvent.
				holderView.SplitPaymentSwitch.Checked = IsSplitPaymentOn;
			}
			else if (type == TeeTimeProtectionType)
			{
				var holderView = holder as TeeTimeProtectionViewHolder;
				holderView.SetUi(TeeTimeProtectionItems, ToggleAddTeeTimeProtection);
			}
			else if (type == ManagePaymentType)
			{
				CheckoutUiUtil.BindManagePaymentUi(holder as IPaymentMethodView, SelectedPaymentOption);
			}
			else if (type == CvvInputType && holder is CvvInputViewHolder cvvview) 
			{
				var input = new CvvInputItem
				{
					LabelText = PaymentManagerResource.CvvLabel,
					HelperText = PaymentManagerResource.CvvHelperText,
					ShowInfo = ShowCvvInfoAction,
				};
				cvvview.SetUi(input);
				// Keeps this holder so CvvNumber can read what the user typed.
				cvvViewHolder = cvvview;
			}
			else if (type == PaymentActionType)
			{
				// InvoiceBill is dereferenced directly for DueNow, which relies on rows existing
				// only when a bill is set.
				CheckoutUiUtil.BindPaymentActionUi(holder as IPaymentActionView, index, CurrencyCode, IsAccountCreditApplicable, AccountCreditApplied, IsGiftCardApplicable, InvoiceBill?.GiftCardApplied ?? 0, PromoCodes?.Count ?? 0, InvoiceBill.DueNow);
			}
			else if (type == CharityActionType)
			{
				var configIndex = index;
				var donationView = holder as CheckoutCharityViewHolder;
				// Also stores the config in the charity field, which later invoice binds pass
				// along.
				charity = CharityConfigs[configIndex];

				var due = this.InvoiceBill.DueNow - this.InvoiceBill.DonationAmount;

				// The round-up amount is the gap to the next whole unit of the total without the
				// donation. Example: DueNow 47.30 with no donation gives due 47.30, Math.Ceiling
				// 48 and round-up 0.70; a due of exactly 50 gives 0.
				var roundUp = Math.Ceiling(due) - due;
				donationView.SetUi(charity, roundUp, (donationType, color, item) =>
				{
					ShowCustomCharityAmountView?.Invoke(donationType, color, item, due);
				});
			}
			else if (type == PromoCodeType)
			{
				CheckoutUiUtil.SetPromoCodeUi(holder as IPromoCodeRemoveView, index, PromoCodes);
			}
			else if(type == ExtraType)
			{
				var holderView = holder as VoxViewHolder;
				// Restores the last election on rebind, and blocks changes while a purchase is in
				// progress.
				holderView.ElectionSwitch.Checked = _lastVoxElection;
				holderView.ElectionSwitch.Enabled = !IsPurchasing;
			}
			else if (type == OptinType && IsOptinConfigEnabled)
			{
				var holderView = holder as OptinToggleViewHolder;
				holderView.OptinSwitch.Checked = _lastOptinElection;
				// Makes links in the HTML opt-in copy respond to taps.
				holderView.OptinCopy.MovementMethod = new LinkMovementMethod();
			}
			else if(type == LoyaltyType)
			{
				var holderView = holder as LoyaltyViewHolder;
				var loyaltySaving = TeeTimeCheckoutFlowResource.LoayltySavingText;
				var loyaltyValueText =  string.Format(loyaltySaving, FormatMoneyUtil.Format(CurrencyCode, (LoyaltyRedemptionDetail?.RedemptionAmountApplied ?? 0)));
				// Base points fall back to 0; this row exists only when HasEarnalbleLoyalty is
				// true, but that can hold through the discount amount alone while base points are
				// null.
				holderView.SetLoyaltyValue(activity, Loyalty ?? 0, LoyaltyInfo.TotalPromotionalEarnablePoints ?? 0, loyaltyValueText, false);
			}
			else if (type == LoyaltyPointType)
			{
				// Fires on every bind of this row, including rebinds after scrolling, not once per
				// screen.
				TrackLoyaltyImpression?.Invoke();
				CheckoutUiUtil.SetLoyaltyPointsUi(holder as ILoyaltyPointsView, LoyaltyInfo, LoyaltyRedemptionDetail, CurrencyCode, ToggleLoyaltyPoints,IsVipSwitchOn);
			}
		}

		/// <summary>
		/// Passed as the toggle callback for the loyalty points row; an app's adapter can override
		/// it to act before or instead of raising the event.
		/// </summary>
		public virtual void ToggleLoyaltyPoints(bool enabled)
		{
			ToggleLoyaltyPointsEvent?.Invoke(enabled);
		}

		protected virtual void ShowDialog(string title, string message)
		{
			// Builds the dialog on the context field, which is assigned only when an opt-in row is
			// created.
			var builder = new AlertDialog.Builder(context);
			builder.SetTitle(title);
			builder.SetMessage(message);
			builder.Show();
		}

		/// <summary>
		/// Merges an incoming charity list into CharityConfigs. Existing configs survive only if
		/// they have a current donation, and missing charities get new collapsed configs, or
		/// expanded ones when a donation exists.
		/// </summary>
		public virtual void SetCharities(List<Charity> charities, List<CharitableDonation> currentDonations, string currencyCode)
		{
			if (CharityConfigs == null)
				CharityConfigs = new List<CharityConfig>();

			// A kept config also takes the incoming support types when its charity is still in the
			// list. A config with a donation is kept even if its charity is no longer offered.
			CharityConfigs = CharityConfigs
				.Where(x =>
				{
					var i = currentDonations?.FirstOrDefault(y => y.CharityId == x.Charity.Id);
					if (i != null)
					{
						var existingCharity = charities.FirstOrDefault(v => v.Id == x.Charity.Id);
						if (existingCharity != null)
						{
							x.Charity.CharitySupportTypes = existingCharity.CharitySupportTypes;
						}
					}
					return i != null;
				})
				.ToList();


			// Any mismatch in id sets adds a fresh config for every incoming charity not already
			// kept, appended after the kept ones.
			var existingIds = new HashSet<int>(charities.Select(x => x.Id));
			var currentIds = CharityConfigs.Select(x => x.Charity.Id);
			// SetEquals ignores order and duplicates. Example: kept {4} with incoming {4} returns
			// early, while kept {4} with incoming {4, 9} goes on to add a config for 9.
			if (existingIds.SetEquals(currentIds))
				return;

			// One zero amount in the given currency is shared by every config created in this
			// call.
			var money = new Cylera.Mobile.TeetimesResult.ViewModels.Money(0, currencyCode);

			foreach (var item in charities)
			{
				if (CharityConfigs.Any(x => x.Charity.Id == item.Id))
					continue;
				var currentDonation = currentDonations?.FirstOrDefault(x => x.CharityId == item.Id);
				// Each new config reports changes back through ApplyCharity. It starts expanded
				// with the existing donation applied when the charity already has a donation.
				var config = new CharityConfig(item, money, ApplyCharity)
				{
					IsExpanded = currentDonation != null,
				};
				if (config.IsExpanded)
				{
					config.ApplyCharity(currentDonation.DonationAmount);
				}

				CharityConfigs.Add(config);
			}
		}

		public Dictionary<int, CharityConfig> Donations { get; set; }
		public bool IsCharityAutoApplied { get; set; }
		public Action<int, bool> UpdateCharityOptInAction { get; set; }
		/// <summary>
		/// Keeps Donations as one entry per charity id, reports the change for that charity, then
		/// raises the full donation list.
		/// </summary>
		protected virtual void ApplyCharity(CharityConfig charityConfig)
		{
			if (Donations == null)
				Donations = new Dictionary<int, CharityConfig>();

			// A zero amount counts as a removal and deletes the entry if one exists; any other
			// amount adds or replaces the entry for that charity.
			var donationRemoved = charityConfig?.Money?.Value == 0;
			if (donationRemoved && this.Donations.TryGetValue(charityConfig.Charity.Id, out var removed))
			{
				this.Donations.Remove(removed.Charity.Id);
			}
			else if (!donationRemoved)
			{
				this.Donations[charityConfig.Charity.Id] = charityConfig;
			}

			// Rebuilds the whole list from every stored donation. Example: with charity 3 at 5
			// stored, applying 2 to charity 7 raises both; applying 0 to charity 3 afterwards
			// raises only charity 7.
			var selected = this.Donations.Select(x => new CharitableDonation
			{
				CharityId = x.Value.Charity.Id,
				CharityName = x.Value.Charity.Name,
				EmployerIdentificationNumber = x.Value.Charity.EmployerIdentificationNumber,
				DonationAmount = x.Value.Money.Value,
			}).ToList();

			// Sends id 0 when the config or its charity is null.
			UpdateCharityOptInAction?.Invoke(charityConfig?.Charity?.Id ?? 0, donationRemoved);
			OnDonationChangeEvent?.Invoke(this, selected);
		}

		/// <summary>
		/// Given as the callback to SetRateNameTags, so the rate tags fade in from alpha 0 to 1
		/// when bound.
		/// </summary>
		protected virtual void AnimateRateTags(IRateNameTagView view) => _animationManager.AnimateAlpha(view as TeeTimeRateViewHolder, 0f, 1f);
	}
}

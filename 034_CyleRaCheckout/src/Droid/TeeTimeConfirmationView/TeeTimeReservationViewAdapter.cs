using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.EventArguments;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.TeeTimeConfirmationView
{
    /// <summary>
    /// List of one booked tee time, shared by the confirmation and the reservation detail screens:
    /// pay and check-in, invite to play, location, pricing, partner ads, the MasterPass offer,
    /// notes and policies, and the VIP offer. The confirmation number, facility, date and rate rows
    /// are made and bound here, but an app's list places them (with the separators it puts between
    /// them) before these rows. Each section takes rows only when it has something to show; a
    /// position past them all maps to UndefinedType with the number of positions left over, for
    /// subclasses to add rows after.
    /// </summary>
    public class TeeTimeReservationViewAdapter : RecyclerView.Adapter, ITeeTimeConfirmationScreen, IContainedFragmentHandler
    {
        protected static readonly int UndefinedType = int.MinValue;

        protected int ConfirmationType = 0;
        protected int FacilityInfoType = 1;
        protected int TeeTimeDateType = 2;
        protected int TeeTimeRateType = 3;
        protected int InviteToPlayHeaderType = 4;
        protected int InviteToPlayType = 5;
        protected int LocationHeaderType = 6;
        protected int LocationType = 7;
        protected int PricingHeaderType = 8;
        protected int InvoiceType = 9;
        protected int AdWebViewHeaderType = 10;
        protected int AdWebViewType = 11;
        protected int AdType = 12;
        protected int NotesPoliciesHeaderType = 13;
        protected int PolicyType = 14;
        protected int VipType = 15;
        protected int SeparatorType = 16;
        protected int LoyaltyType = 17;
        // Kept apart from the numbers above, which subclasses renumber from 0.
        protected int PayCheckInBtnType = 100;
        protected int FeaturedProductsConfirmationType = 101;
        protected int PolicyTextType = 102;

        public EventHandler<StringEventArgs> OnKeyActionEvent;
        public EventHandler<PolicyItemEventArgs> ShowPolicyEvent;
        public EventHandler ShowDelayedPaymentDetailsEvent;
        public Action OnPriceDetailsExpanded;

        protected readonly LayoutInflater layoutInflater;
        protected readonly IInviteToPlayFragmentProvider inviteViewProvider;
        protected readonly IAdFragmentProvider adViewProvider;
        protected readonly ISet<Fragment> containedFragments = new HashSet<Fragment>();

        private ReservationConfirmation confirmation;

        public TeeTimeReservationViewAdapter(Context context, IInviteToPlayFragmentProvider inviteViewProvider, IAdFragmentProvider adViewProvider = null)
        {
            this.inviteViewProvider = inviteViewProvider;
            this.adViewProvider = adViewProvider;
            layoutInflater = LayoutInflater.From(context);
        }

        public FacilitySummary FacilitySummary { get; set; }
        public IList<RateTag> TeeTimeRateTags { get; set; }
        public DateTime TeeTimeDateTime { get; set; }
        public string TeeTimeRateName { get; set; }
        public string CurrencyCode { get; set; }
        public bool IsHotDeal { get; set; }
        public FeaturedProductsOrder FeaturedProductsOrderResult { get; set; }
        public IList<CartProduct> CartProducts { get; set; }
        public bool ShowMasterPassAd { get; set; }
        public bool ShowVip { get; set; }
        public IList<IAmountCharged> Payments { get; set; }
        public TeeTimeCheckoutInvoicePaymentBill InvoiceBill { get; set; }

        /// <summary>
        /// Setting the reservation also takes the policies of its invoice.
        /// </summary>
        public ReservationConfirmation Confirmation
        {
            get => confirmation;
            set
            {
                confirmation = value;
                Policies = value?.Invoice?.ProcessPolicies();
            }
        }

        public IList<PolicyItem> Policies { get; set; }

        // Pay and check-in, shown on the reservation detail
        public bool ShouldShowPayCheckInBtn { get; set; }
        public bool AllPlayersAreCheckedIn { get; set; }
        public string PayCheckInBtnLabel { get; set; }
        public Action ShowPayCheckIn { get; set; }
        public string CheckInInstructions { get; set; }

        /// <summary>
        /// Action rows take taps only while this is true, e.g. not while a change is loading.
        /// </summary>
        public bool EnableActions { get; set; } = true;

        /// <summary>
        /// The map of the location row once it is created, for the screen to pass on its lifecycle.
        /// </summary>
        public MapView MapView { get; protected set; }

        protected virtual int RateInfoItemCount => FacilitySummary == null ? 0 : 3;
        protected virtual int InvoiceItemCount => InvoiceBill?.DisplayCount ?? 0;
        protected virtual int PolicyItemCount => Policies?.Count ?? 0;
        protected virtual bool ShowConfirmationAds => false;
        protected virtual bool ShowInviteToPlay => inviteViewProvider?.InviteToPlayFragment != null;
        protected virtual bool ShowLocation => FacilitySummary != null;

        public void OnContainedFragmentAdded(Fragment containedFragment) => containedFragments.Add(containedFragment);

        public void OnContainedFragmentRemoved(Fragment containedFragment) => containedFragments.Remove(containedFragment);

        protected void TriggerKeyAction(string key) => OnKeyActionEvent?.Invoke(this, new StringEventArgs(key));

        public override int ItemCount
        {
            get
            {
                int count = 0;
                count += ShouldShowPayCheckInBtn ? 1 : 0;
                count += ShowInviteToPlay ? 2 : 0;
                count += ShowLocation ? 2 : 0;
                count += InvoiceItemCount > 0 ? 1 + InvoiceItemCount : 0;
                count += ShowConfirmationAds ? 2 : 0;
                count += ShowMasterPassAd ? 1 : 0;
                count += PolicyItemCount > 0 ? 1 + PolicyItemCount : 0;
                count += ShowVip ? 1 : 0;
                return count;
            }
        }

        public override int GetItemViewType(int position) => GetTypeIndex(position).Item1;

        /// <summary>
        /// (type, index within its section) of a position; a position past all rows throws.
        /// </summary>
        protected Tuple<int, int> GetTypeIndex(int position)
        {
            var result = GetTypeIndexOrUndefinedType(position);
            if (result.Item1 == UndefinedType)
            {
                throw new Exception("Code changes here must be consistent with ItemCount");
            }

            return result;
        }

        /// <summary>
        /// Walks the sections in the order ItemCount counts them; each one it passes is
        /// subtracted from the position.
        /// </summary>
        protected virtual Tuple<int, int> GetTypeIndexOrUndefinedType(int position)
        {
            if (ShouldShowPayCheckInBtn)
            {
                if (position == 0) return new Tuple<int, int>(PayCheckInBtnType, 0);
                position--;
            }

            if (ShowInviteToPlay)
            {
                if (position == 0) return new Tuple<int, int>(InviteToPlayHeaderType, 0);
                if (position == 1) return new Tuple<int, int>(InviteToPlayType, 0);
                position -= 2;
            }

            if (ShowLocation)
            {
                if (position == 0) return new Tuple<int, int>(LocationHeaderType, 0);
                if (position == 1) return new Tuple<int, int>(LocationType, 0);
                position -= 2;
            }

            int invoiceCount = InvoiceItemCount;
            if (invoiceCount > 0)
            {
                if (position == 0) return new Tuple<int, int>(PricingHeaderType, 0);
                position--;
                if (position < invoiceCount) return new Tuple<int, int>(InvoiceType, position);
                position -= invoiceCount;
            }

            if (ShowConfirmationAds)
            {
                if (position == 0) return new Tuple<int, int>(AdWebViewHeaderType, 0);
                if (position == 1) return new Tuple<int, int>(AdWebViewType, 0);
                position -= 2;
            }

            if (ShowMasterPassAd)
            {
                if (position == 0) return new Tuple<int, int>(AdType, 0);
                position--;
            }

            int policyCount = PolicyItemCount;
            if (policyCount > 0)
            {
                if (position == 0) return new Tuple<int, int>(NotesPoliciesHeaderType, 0);
                position--;
                if (position < policyCount) return new Tuple<int, int>(PolicyType, position);
                position -= policyCount;
            }

            if (ShowVip)
            {
                if (position == 0) return new Tuple<int, int>(VipType, 0);
                position--;
            }

            return new Tuple<int, int>(UndefinedType, position);
        }

        protected virtual bool IsHeaderViewType(int viewType) =>
            viewType == InviteToPlayHeaderType || viewType == LocationHeaderType || viewType == PricingHeaderType
            || viewType == AdWebViewHeaderType || viewType == NotesPoliciesHeaderType;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = GetViewHolder(parent, viewType);
            if (holder is ConfirmationPolicyViewHolder policyHolder)
            {
                policyHolder.OnPolicyPressEvent += (s, e) => ShowPolicyEvent?.Invoke(this, e);
            }
            else if (holder is SingleActionViewHolder<TextView> actionHolder)
            {
                actionHolder.OnPress += (s, e) => OnKeyActionEvent?.Invoke(this, e);
            }
            else if (holder is MapViewHolder mapHolder)
            {
                MapView = mapHolder.MapView;
            }

            return holder;
        }

        protected virtual RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (IsHeaderViewType(viewType))
            {
                return new SingleViewHolder<View>(InflateView(Resource.Layout.item_section_header_checkout_module, parent));
            }
            if (viewType == SeparatorType)
            {
                return new SingleViewHolder<LinearLayout>(InflateView<LinearLayout>(Resource.Layout.item_section_header_checkout_module_new, parent));
            }
            if (viewType == ConfirmationType || viewType == FeaturedProductsConfirmationType)
            {
                return new ReservationConfirmationViewHolder(InflateView(Resource.Layout.item_tee_time_confirmation_number, parent));
            }
            if (viewType == FacilityInfoType)
            {
                return new FacilityInfoReviewsViewHolder(InflateView(Resource.Layout.item_facility_info_reviews_checkout_module, parent));
            }
            if (viewType == TeeTimeDateType)
            {
                return new TeeTimeDateViewHolder(InflateView(Resource.Layout.item_tee_time_date_checkout_module, parent));
            }
            if (viewType == TeeTimeRateType)
            {
                return new TeeTimeRateViewHolder(InflateView(Resource.Layout.item_tee_time_rate_checkout_module, parent));
            }
            if (viewType == PayCheckInBtnType)
            {
                return new PayCheckInViewHolder(InflateView(Resource.Layout.item_pay_check_in, parent));
            }
            if (viewType == InviteToPlayType)
            {
                return new ReservationHistoryDetailInviteViewHolder(InflateView(Resource.Layout.item_invite_to_play_container, parent));
            }
            if (viewType == LocationType)
            {
                return new MapViewHolder(InflateView(Resource.Layout.item_map_checkout_module, parent));
            }
            if (viewType == InvoiceType)
            {
                return new LineItemViewHolder(InflateView(Resource.Layout.item_line_item_checkout_module, parent));
            }
            if (viewType == AdWebViewType)
            {
                return new AdWebViewHolder(InflateView(Resource.Layout.item_ad_web_view_container, parent));
            }
            if (viewType == AdType)
            {
                return new ReservationDetailMasterPassViewHolder(InflateView<TextView>(Resource.Layout.item_confirmation_policy, parent));
            }
            if (viewType == PolicyType)
            {
                return new ConfirmationPolicyViewHolder(InflateView<TextView>(Resource.Layout.item_confirmation_policy, parent));
            }
            if (viewType == VipType)
            {
                return new SingleActionViewHolder<TextView>(InflateView<TextView>(Resource.Layout.item_confirmation_policy, parent));
            }
            if (viewType == LoyaltyType)
            {
                return new LoyaltyViewHolder(InflateView(Resource.Layout.item_loyalty, parent));
            }

            // The rows a subclass makes in its own OnCreateViewHolder (the confirmation's errors,
            // VIP and next-action rows) have no holder here.
            return null;
        }

        protected View InflateView(int layoutResId, ViewGroup parent) => InflateView<View>(layoutResId, parent);

        protected V InflateView<V>(int layoutResId, ViewGroup parent) where V : View
        {
            return layoutInflater.Inflate(layoutResId, parent, false) as V;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var typeIndex = GetTypeIndex(position);
            int type = typeIndex.Item1;
            int index = typeIndex.Item2;

            if (IsHeaderViewType(type))
            {
                var title = holder.ItemView.FindViewById<TextView>(Resource.Id.section_header_checkout_text_view);
                title.Text = GetSectionTitle(type);
            }
            else if (type == ConfirmationType)
            {
                var confirmationHolder = holder as ReservationConfirmationViewHolder;
                confirmationHolder.ThankYouText = TeeTimeCheckoutFlowResource.TeeTimeConfirmationReservationNumberLabel;
                ReservationDetailUiUtil.SetConfirmationText(confirmationHolder, Confirmation, FacilitySummary?.GolfRange ?? default(GolfRange));
            }
            else if (type == FacilityInfoType)
            {
                ModuleUiUtil.SetCourseDetails(holder as FacilityInfoReviewsViewHolder, FacilitySummary);
            }
            else if (type == TeeTimeDateType)
            {
                ModuleUiUtil.SetTeeTimeDateTime(holder as TeeTimeDateViewHolder, TeeTimeDateTime);
            }
            else if (type == TeeTimeRateType)
            {
                ModuleUiUtil.SetRateNameTags(holder as TeeTimeRateViewHolder, TeeTimeRateName, TeeTimeRateTags);
            }
            else if (type == PayCheckInBtnType)
            {
                (holder as PayCheckInViewHolder).SetUI(ShowPayCheckIn, PayCheckInBtnLabel, AllPlayersAreCheckedIn);
            }
            else if (type == InviteToPlayType)
            {
                var fragment = inviteViewProvider.InviteToPlayFragment;
                if (!containedFragments.Contains(fragment))
                {
                    inviteViewProvider.AddContainedFragment(fragment, Resource.Id.invite_to_play_container);
                }
            }
            else if (type == LocationType)
            {
                (holder as MapViewHolder).Bind((float)FacilitySummary.Latitude, (float)FacilitySummary.Longitude, FacilitySummary.FacilityName);
            }
            else if (type == InvoiceType)
            {
                OnBindInvoiceSection(holder, index);
            }
            else if (type == AdWebViewType)
            {
                var fragment = adViewProvider.AdViewFragment;
                if (!containedFragments.Contains(fragment))
                {
                    adViewProvider.AddContainedAdFragment(fragment, Resource.Id.ad_web_view_container);
                }
            }
            else if (type == AdType)
            {
                var masterPassHolder = holder as ReservationDetailMasterPassViewHolder;
                ReservationDetailUiUtil.SetHistoryItemUiMasterPass(masterPassHolder);
                masterPassHolder.ActionKey = CheckoutActionKey.OpenMasterPassSite;
                masterPassHolder.View.Enabled = EnableActions;
            }
            else if (type == PolicyType)
            {
                var policyHolder = holder as ConfirmationPolicyViewHolder;
                var policy = Policies[index];
                policyHolder.PolicyItem = policy;
                policyHolder.ActionText = PolicyItemUtil.GetTitle(policy.Key, FacilitySummary?.GolfRange ?? default(GolfRange), IsHotDeal);
                policyHolder.ActionKey = policy.Key;
            }
            else if (type == VipType)
            {
                var vipHolder = holder as SingleActionViewHolder<TextView>;
                vipHolder.ActionText = ReservationHistoryDetailResource.PurchaseVipText;
                vipHolder.ActionKey = CheckoutActionKey.PurchaseVip;
                vipHolder.View.Enabled = EnableActions;
            }
        }

        protected virtual string GetSectionTitle(int headerType)
        {
            if (headerType == InviteToPlayHeaderType) return ReservationHistoryDetailResource.InviteToPlaySectionHeader;
            if (headerType == LocationHeaderType) return TeeTimeCheckoutFlowResource.FacilityAddress(FacilitySummary?.Address);
            if (headerType == PricingHeaderType) return ReservationHistoryDetailResource.PricingSectionHeader;
            if (headerType == AdWebViewHeaderType) return ReservationHistoryDetailResource.AdWebViewHeader;
            return ReservationHistoryDetailResource.NotesAndPoliciesSectionHeader;
        }

        /// <summary>
        /// One invoice row; the scheduled payment note, which follows the due row, tells about the
        /// delayed payment when tapped.
        /// </summary>
        protected virtual void OnBindInvoiceSection(RecyclerView.ViewHolder holder, int row)
        {
            var lineItemHolder = holder as LineItemViewHolder;
            var uiItems = CheckoutUiUtil.GetInvoiceUiItems(row, CurrencyCode, InvoiceBill, OnPriceDetailsExpanded, null, Confirmation, Payments);
            if (InvoiceBill.ShowScheduledPaymentItem && InvoiceBill.IsDueOrPaidIndex(row - 1))
            {
                uiItems.IsCollapsableCell = true;
                uiItems.OnPriceDetailsExpanded = () => ShowDelayedPaymentDetailsEvent?.Invoke(this, EventArgs.Empty);
            }
            lineItemHolder.SetUi(uiItems);
            OnBindInvoiceItem(lineItemHolder, row);
        }

        /// <summary>
        /// Called after each invoice row is bound, for subclasses to change it.
        /// </summary>
        protected virtual void OnBindInvoiceItem(LineItemViewHolder holder, int row)
        {
        }
    }
}

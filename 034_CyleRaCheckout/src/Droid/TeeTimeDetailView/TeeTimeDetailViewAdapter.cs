/*
 * Shows a tee-time checkout screen as one flat RecyclerView list, built from sections in a fixed
 * order: facility and date rows, an optional loyalty row, a separator and the rate row, then a
 * separator and the golfer-count selector, then an optional separator with invoice lines, an
 * optional split-payment row, and the policies. The caller fills the public properties, and the
 * adapter reads them when rows are counted and bound. ItemCount and GetTypeIndex must walk the
 * sections in the same order. GetTypeIndex turns each position into a view type and an index
 * within its section. OnCreateViewHolder keeps the golfer-count and split-payment controls from
 * their holders and forwards their events to the public handlers.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Droid.Views;
using CyleRa.Mobile.Models.DataContracts;
using System;
using System.Collections.Generic;

namespace CyleRa.Checkout.Droid.TeeTimeDetailView
{
    public class TeeTimeDetailViewAdapter : RecyclerView.Adapter, ITeeTimeDetailScreen, IFacilityTeeTimeScreen
    {
        /// <summary>
        /// These view-type ids must stay distinct, because OnCreateViewHolder and OnBindViewHolder
        /// tell rows apart only by comparing against these values.
        /// </summary>
        protected static int FacilityInfoType = 0;
        protected static int TeeTimeDateType = 1;
        protected static int TeeTimeRateType = 2;
        protected static int GolferCountType = 3;
        protected static int InvoiceType = 4;
        protected static int SplitPaymentType = 5;
        protected static int PolicyType = 6;
        protected static int SeparatorType = 7;
        protected static int LoyaltyType = 8;

        public EventHandler OnGolferCountChangeEvent;
        public EventHandler OnSplitPaymentChangeEvent;
        public EventHandler OnSplitPaymentOverlayEvent;

        protected readonly LayoutInflater layoutInflater;
        protected readonly IInvoiceGolferCountProvider _golferCountProvider;
        protected Action<IRateNameTagView> AnimateRateTags;
        protected readonly Context context;


        SegmentedGroup _segmentGroup;
        SwitchCompat _splitPaymentSwitch;
        TextView _splitPaymentOverlayAction;
        /// <summary>
        /// The listeners are kept as fields so that the same delegate instance can be removed with
        /// -= when a newer holder replaces the tracked control.
        /// </summary>
        private readonly EventHandler<RadioGroup.CheckedChangeEventArgs> SegmentGroupChangedListener;
        private readonly EventHandler<CompoundButton.CheckedChangeEventArgs> SplitPaymentChangedListener;

        public TeeTimeDetailViewAdapter(IInvoiceGolferCountProvider golferCountProvider, Context context)
        {
            this.context = context;
            this._golferCountProvider = golferCountProvider;
            this.layoutInflater = LayoutInflater.From(context);

            // The lambdas read the public handler each time they are invoked, so a handler
            // assigned after the control was attached still receives events.
            this.SegmentGroupChangedListener = (sender, e) => { this.OnGolferCountChangeEvent?.Invoke(sender, e); };
            this.SplitPaymentChangedListener = (sender, e) => { this.OnSplitPaymentChangeEvent?.Invoke(sender, e); };
        }

        public SegmentedGroup GolferCountSegmentGroup
        {
            get => _segmentGroup;
            // Only one segmented group is tracked at a time. The old group is unsubscribed before
            // the new one is stored, so a replaced group stops forwarding golfer-count changes.
            set
            {
                if (_segmentGroup != null)
                {
                    _segmentGroup.CheckedChange -= this.SegmentGroupChangedListener;
                }

                this._segmentGroup = value;

                if (_segmentGroup != null)
                {
                    _segmentGroup.CheckedChange += this.SegmentGroupChangedListener;
                }
            }
        }

        public SwitchCompat SplitPaymentSwitch
        {
            get => _splitPaymentSwitch;
            set
            {
                if (_splitPaymentSwitch != null)
                {
                    _splitPaymentSwitch.CheckedChange -= this.SplitPaymentChangedListener;
                }

                _splitPaymentSwitch = value;

                if (_splitPaymentSwitch != null)
                {
                    _splitPaymentSwitch.CheckedChange += this.SplitPaymentChangedListener;
                }
            }
        }

        public TextView SplitPaymentOverlayAction
        {
            get => _splitPaymentOverlayAction;
            // This subscribes the delegate that OnSplitPaymentOverlayEvent holds at assignment
            // time, not a forwarding lambda. A handler must therefore be set before the
            // split-payment holder is created, or it will not be attached.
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

        public FacilitySummary FacilitySummary { get; set; }
        public DateTime TeeTimeDateTime { get; set; }
        public string TeeTimeRateName { get; set; }
        public string RestrictedRateMessage { get; set; }
        public IList<RateTag> TeeTimeRateTags { get; set; }
        public string CurrencyCode { get; set; }
        public decimal SinglePlayerPriceAmount { get; set; }
        public ItemSummaryPrice TotalPrice { get; set; }
        public IList<PolicyItem> Policies { get; set; }
        public bool IsSplitPaymentOn { get; set; }
        public bool IsSplitPaymentEnabled { get; set; }
        public bool IsSplitPaymentAvailable { get; set; }
        public bool IsHotDeal { get; set; }
        public int GolferCount { get; set; }
        public int MainGolferCount { get; set; }
        public int AlternateGolferCount { get; set; }
        public int GuestGolferCount { get; set; }
        public bool GuestRateActive { get; set; }
        public bool ShowAlternate { get; set; }
        public bool ShowGuest { get; set; }
        public bool ShowBanner { get; set; }
        public int GroupSize { get; set; }
        public GolfRange GolfRange { get; set; }
        public int OptionalRows { get; set; }
        public bool IsGuestRateActive { get; set; }
        public int? GuestRate { get; set; }
        public bool IsAuthenticated { get; set; }
        public bool IsPlayerPartnerActive { get; set; }
        public decimal? AlternateSinglePlayerPriceAmount { get; set; }
        public ItemSummaryPrice AlternateTotalPrice { get; set; }

        public decimal? EarnableLoyaltyPoints { get; set; }
        public decimal? EarnablePromotionalLoyaltyPoints { get; set; }

        /// <summary>
        /// False when the points are null, zero or negative. This decides both the extra rate-info
        /// slot and where the loyalty row is placed.
        /// </summary>
        public bool HasLoyalty
        {
            get => EarnableLoyaltyPoints.HasValue && EarnableLoyaltyPoints.Value > decimal.Zero;
        }

        protected virtual bool HasTeeTimeRateTags
        {
            get => (TeeTimeRateTags?.Count ?? 0) > 0;
        }

        protected virtual int RateInfoItemCount
        {
            // The count is 3 base slots plus one for rate tags and one for loyalty. It is 0 when
            // FacilitySummary is null, which removes the whole top section. For example, with tags
            // and loyalty the count is 5, covering positions 0 to 4.
            get => FacilitySummary == null ? 0 : (3 + (HasTeeTimeRateTags ? 1 : 0) + (HasLoyalty ? 1 : 0));
        }

        protected virtual IList<ItemPrice> InvoiceFees
        {
            get => TotalPrice?.TrueFees;
        }

        protected virtual int PolicyItemCount
        {
            get => Policies?.Count ?? 0;
        }

        public override int ItemCount
        {
            // Every section added here must be matched, in the same order, by GetTypeIndex.
            // Otherwise GetTypeIndex throws for the trailing positions. Example: 4 rate-info
            // slots, 3 invoice rows, split payment and 2 policies give 4+1+1+1+3+1+2 = 13 rows.
            get
            {
                int itemCount = 0;
                itemCount += this.RateInfoItemCount;
                itemCount += 1; //separator
                itemCount += 1; //golfer count segment group
                int detailCount = GetInvoicePriceDetailItemCount();
                // The invoice separator is only counted when there is at least one invoice row, so
                // a null TotalPrice removes both.
                if (detailCount > 0)
                {
                    itemCount += 1;//separator
                    itemCount += detailCount;
                }
                if (IsSplitPaymentAvailable)
                {
                    itemCount += 1; //split payment
                }
                itemCount += this.PolicyItemCount;

                return itemCount;
            }
        }

        protected virtual int GetInvoicePriceDetailItemCount()
        {
            // The count is the resource's base invoice row count, plus one row per fee, plus one
            // for each disclaimer the resource turns on. It returns 0 when TotalPrice is null.
            if (TotalPrice != null)
            {
                int detailItemCount = TeeTimeCheckoutFlowResource.RowCountCheckoutInvoice;
                if (InvoiceFees?.Count > 0)
                {
                    detailItemCount += InvoiceFees?.Count ?? 0;
                }
                if (TeeTimeCheckoutFlowResource.ShowTotalPriceDisclaimer)
                {
                    detailItemCount += 1;
                }
                if (!string.IsNullOrWhiteSpace(TeeTimeCheckoutFlowResource.WaivedFeesDisclaimerText))
                {
                    detailItemCount += 1;
                }
                return detailItemCount;
            }
            return 0;
        }

        /// <summary>
        /// RecyclerView passes this type back into OnCreateViewHolder, so the type alone decides
        /// which layout and holder are created.
        /// </summary>
        public override int GetItemViewType(int position) => GetTypeIndex(position).Item1;

        

        /// <summary>
        /// Returns the view type as Item1. Item2 is the index within that type's section, which
        /// binding uses to pick invoice lines and policies. Each section consumes positions by
        /// decrementing position before the next check.
        /// </summary>
        protected virtual Tuple<int, int> GetTypeIndex(int position)
        {
            int rateInfoItemCount = this.RateInfoItemCount;
            if (position < rateInfoItemCount)
            {
                int type = FacilityInfoType;
                // With loyalty the order is facility, date, loyalty, separator, rate. Without it,
                // the order is facility, date, separator, rate. The rate row sits on the slot that
                // only exists when HasTeeTimeRateTags adds one to the count. Any position not
                // matched here falls back to FacilityInfoType.
                if (position == 1)
                    type = TeeTimeDateType;
                else if (HasLoyalty)
                {
                    if (position == 2)
                        type = LoyaltyType;
                    else if (position == 3)
                        type = SeparatorType;
                    else if (position == 4)
                        type = TeeTimeRateType;
                }
                else
                {
                    if (position == 2)
                        type = SeparatorType;
                    else if (position == 3)
                        type = TeeTimeRateType;
                }
                return new Tuple<int, int>(type, position);
            }
            else
            {
                // Re-bases position to the start of the lower sections. The post-decrements below
                // test a row and step past it in one expression.
                position -= rateInfoItemCount;
                if (position-- == 0)
                    return new Tuple<int, int>(SeparatorType, 0);

                // The earlier post-decrement already moved past the separator, so 0 here is the
                // golfer-count row.
                if (position == 0)
                {
                    return new Tuple<int, int>(GolferCountType, position);
                }

                position--;
                int detailCount = GetInvoicePriceDetailItemCount();
                if (detailCount > 0)
                {
                    // Worked trace with 4 rate-info slots and 3 invoice rows, position 9: 9-4=5,
                    // after the separator 4, after the golfer row 3, after the invoice separator
                    // 2. Since 2 < 3, this gives invoice index 2.
                    if (position-- == 0)
                        return new Tuple<int, int>(SeparatorType, 0);
                    if (position < detailCount)
                    {
                        return new Tuple<int, int>(InvoiceType, position);
                    }
                    // Skips past the invoice rows so that the following sections start counting
                    // from 0.
                    position -= detailCount;
                }

                if (IsSplitPaymentAvailable)
                {
                    // The index returned for this row is -1 after the post-decrement, but binding
                    // does not use it. Continuing the example, position 10 reaches 0 here and
                    // becomes the split-payment row, and position 11 becomes policy index 0.
                    if (position-- == 0)
                        return new Tuple<int, int>(SplitPaymentType, position);
                }

                int policyCount = this.PolicyItemCount;
                if (position < policyCount)
                {
                    return new Tuple<int, int>(PolicyType, position);
                }


                // Reached only when position is at or beyond ItemCount, or when ItemCount and this
                // method no longer agree.
                throw new Exception("Code changes here must be consistent with ItemCount");
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Separator rows reuse the section header layout in a generic holder and are never
            // bound with data.
            if (viewType == SeparatorType)
            {
                LinearLayout itemView = this.InflateView<LinearLayout>(Resource.Layout.item_section_header_checkout_module_new, parent);
                return new SingleViewHolder<LinearLayout>(itemView);
            }
            else if (viewType == FacilityInfoType)
            {
                View itemView = this.InflateView<View>(Resource.Layout.item_facility_info_reviews_checkout_module, parent);
                return new FacilityInfoReviewsViewHolder(itemView);
            }
            else if (viewType == TeeTimeDateType)
            {
                View itemView = this.InflateView<View>(Resource.Layout.item_tee_time_date_checkout_module, parent);
                return new TeeTimeDateViewHolder(itemView);
            }
            else if (viewType == TeeTimeRateType)
            {
                View itemView = this.InflateView<View>(Resource.Layout.item_tee_time_rate_checkout_module, parent);
                return new TeeTimeRateViewHolder(itemView);
            }
            else if (viewType == GolferCountType)
            {
                View itemView = this.InflateView<View>(Resource.Layout.item_golfer_count_checkout_module, parent);
                GolferCountViewHolder holder = new GolferCountViewHolder(itemView);
                // Points the forwarded golfer-count events at this newest holder's control,
                // replacing any previously tracked group.
                this.GolferCountSegmentGroup = holder.GolferCountSegmentControl;
                return holder;
            }
            else if (viewType == InvoiceType)
            {
                View itemView = this.InflateView<View>(Resource.Layout.item_line_item_checkout_module, parent);
                return new LineItemViewHolder(itemView);
            }
            else if (viewType == SplitPaymentType)
            {
                View itemView = this.InflateView<View>(Resource.Layout.item_split_payment_checkout_module, parent);
                SplitPaymentViewHolder holder = new SplitPaymentViewHolder(itemView);
                // Both split-payment controls are swapped to the new holder, so their events come
                // from the most recently created row.
                this.SplitPaymentSwitch = holder.SplitPaymentSwitch;
                this.SplitPaymentOverlayAction = holder.SplitPaymentOverlayAction;
                return holder;
            }
            else if (viewType == PolicyType)
            {
                View itemView = this.InflateView<View>(Resource.Layout.item_policy_checkout_module, parent);
                return new PolicyViewHolder(itemView);
            }
            else if (viewType == LoyaltyType)
            {
                View itemView = this.InflateView<View>(Resource.Layout.item_loyalty, parent);
                return new LoyaltyViewHolder(itemView);
            }
            // Reached for any view type that GetTypeIndex can return but that is not handled here.
            throw new Exception("Code changes here must be consistenty with GetItemViewType");
        }

        protected V InflateView<V>(int layoutResId, ViewGroup parent) where V: View
        {
            // attachToRoot is false because RecyclerView attaches item views itself. The as cast
            // yields null if the inflated root is not a V.
            return layoutInflater.Inflate(layoutResId, parent, attachToRoot: false) as V;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // These values are read from the provider on each bind, not from the GolferCount,
            // GroupSize and GolfRange properties.
            int golferCount = _golferCountProvider.GetGolferCount();
            int groupSize = _golferCountProvider.GetGroupSize();
            GolfRange golfRange = _golferCountProvider.GetGolfRange();
            Tuple<int, int> typeIndex = GetTypeIndex(position);
            int viewType = typeIndex.Item1;
            int indexInTypedData = typeIndex.Item2;//position shifted by sections
            if (viewType == SeparatorType)
            {
                //nothing to bind
            }
            else if (viewType == FacilityInfoType)
            {
                ModuleUiUtil.SetCourseDetails((holder as FacilityInfoReviewsViewHolder), this.FacilitySummary);
            }
            else if (viewType == TeeTimeDateType)
            {
                ModuleUiUtil.SetTeeTimeDateTime((holder as TeeTimeDateViewHolder), this.TeeTimeDateTime);
            }
            else if (viewType == TeeTimeRateType)
            {
                ModuleUiUtil.SetRateNameTags((holder as TeeTimeRateViewHolder), this.TeeTimeRateName, this.TeeTimeRateTags, this.AnimateRateTags, this.RestrictedRateMessage);
            }
            else if (viewType == GolferCountType)
            {
                GolferCountViewHolder viewHolder = holder as GolferCountViewHolder;
                viewHolder.TextView.Text = TeeTimeCheckoutFlowResource.GolferCountSelectionText;
                viewHolder.SubTextView.Visibility = ViewStates.Gone;
                SegmentedGroup segGroup = viewHolder.GolferCountSegmentControl;
                if (IsHotDeal)
                {
                    segGroup.SetTintColor(ContextCompat.GetColor(segGroup.Context, Resource.Color.hot_deals_orange));
                }

                // A default is chosen only when no button is checked yet, so rebinding does not
                // override the user's choice. Checking a child can raise the forwarded
                // golfer-count event.
                if (segGroup.CheckedRadioButtonId == -1)
                {
                    // Buttons are picked by a 1-based count. For a Top Golf range the group size
                    // is used, otherwise the golfer count. For example, a golfer count of 2 checks
                    // child index 1.
                    var groupStartIndex = CheckoutUiUtil.IsGolfRangeTopGolf(golfRange) ? groupSize : golferCount;
                    var selectedGolferCountRadioButton = segGroup.GetChildAt(groupStartIndex - 1) as Android.Widget.ICheckable;
                    selectedGolferCountRadioButton.Checked = true;
                }

            }
            else if (viewType == InvoiceType)
            {
                LineItemViewHolder viewHolder = holder as LineItemViewHolder;
                // indexInTypedData is the row's index within the invoice section and selects which
                // price detail line the helper builds.
                PriceDetailsInvoiceUiItems uiItems = DetailInvoiceUiUtil.GetDetailUiItems(indexInTypedData, golferCount, groupSize, CurrencyCode, TotalPrice, SinglePlayerPriceAmount, golfRange);
                viewHolder.SetUi(uiItems);
            }
            else if (viewType == SplitPaymentType)
            {
                SplitPaymentViewHolder viewHolder = holder as SplitPaymentViewHolder;
                viewHolder.MainLabel.Text = TeeTimeCheckoutFlowResource.SplitPaymentTitle;
                viewHolder.SplitPaymentOverlayAction.Text = TeeTimeCheckoutFlowResource.SplitPaymentHowItWorks;
                // Setting Checked raises the forwarded change event only when it differs from the
                // switch's current state.
                viewHolder.SplitPaymentSwitch.Checked = this.IsSplitPaymentOn;
            }
            else if (viewType == PolicyType)
            {
                PolicyViewHolder viewHolder = holder as PolicyViewHolder;
                // indexInTypedData is already relative to the policy section, so it maps directly
                // onto Policies.
                PolicyItem policyItem = this.Policies[indexInTypedData];
                viewHolder.Title = PolicyItemUtil.GetTitle(policyItem.Key, golfRange, this.IsHotDeal);
                viewHolder.Item = policyItem;
            }
            else if (viewType == LoyaltyType)
            {
                LoyaltyViewHolder viewHolder = holder as LoyaltyViewHolder;
                // Value is only read for this row type, which exists only when HasLoyalty
                // confirmed the points are set and positive. Missing promotional points default to
                // zero.
                viewHolder.SetLoyaltyValue(
                    context,
                    EarnableLoyaltyPoints.Value,
                    EarnablePromotionalLoyaltyPoints.GetValueOrDefault(),
                    string.Empty,
                    forConfirmationOrReservation: false);
            }
        }
    }
}

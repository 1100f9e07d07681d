/*
 * Builds the rows of a tee-time checkout screen as a RecyclerView adapter on top of
 * TeeTimeCheckoutViewAdapter. The screen is a flat list of sections: invite to pay, rate details,
 * bay reservation, payment, invoice lines, featured products, split payment, extra, opt-in and
 * course-app opt statuses. SetupViewTypes numbers the view types from the inherited typeCount.
 * ItemCount adds up the section sizes from the flags and lists the caller sets. GetTypeIndex turns
 * a flat position into a view type and an index within its section, and GetViewHolder and
 * OnBindViewHolder dispatch on that type, so all four must agree on the same flags.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Droid.TeeTimeCheckoutView;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.CheckoutFlow.Models;
using CyleRa.Business.Resources;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Util;
using CyleRa.Droid.CheckoutFlow.ViewHolders;
using UiUtils = Cylera.Mobile.TeetimeResult.Droid.Views.Utils.UiUtils;

namespace CyleRa.Droid.CheckoutPackage
{
    public class CourseAppTeeTimeCheckoutViewAdapter : TeeTimeCheckoutViewAdapter
    {
        /// <summary>
        /// Height in pixels that OnBindViewHolder gives a header row whose title is blank, so it
        /// still shows as a small gap.
        /// </summary>
        private const int NoTitleHeaderHeight = 40;

        // View Types
        protected static int FeaturedProductsHeaderType;

        /// <summary>
        /// Static, like FeaturedProductsHeaderType, so the value from the most recent
        /// SetupViewTypes call is shared by every instance of this adapter.
        /// </summary>
        protected static int FeaturedProductsType;

        /// <summary>
        /// Only when this and IsAuthenticated are both true does the first invoice row show
        /// per-player prices instead of the normal line item.
        /// </summary>
        public bool IsGuestRateActive { get; set; }

        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// When true, adds a header plus one row per entry in FeaturedProducts, so FeaturedProducts
        /// must be non-null while this is set.
        /// </summary>
        public bool IsFeaturedProductsActive { get; set; }

        /// <summary>
        /// When true, adds one row per entry in OptStatuses, and it also makes the last branch of
        /// OnBindViewHolder catch any type not matched before it.
        /// </summary>
        public bool IsOptCourseAppEnabled { get; set; }

        /// <summary>
        /// View type id for the opt status rows; unlike the two featured product ids, it is an
        /// instance property.
        /// </summary>
        public int OptCouseAppType { get; set; }

        // Opt Course App statuses
        public List<CourseAppOptStatus> OptStatuses { get; set; }

        // Featured Products
        public List<Checkout.Service.Model.CartProduct> FeaturedProducts { get; set; }

        #region Initialization

        public CourseAppTeeTimeCheckoutViewAdapter(Android.Content.Context context) : base(context)
        {
        }

        /// <summary>
        /// View type ids are handed out in order, after the base's own, so the base types this
        /// list does not show (estimated savings, VIP, charity) keep ids of their own.
        /// PromoCodeType, EligiblePromoCodesCardView and InviteToPayViewType share the first,
        /// because only the third assignment increments.
        /// </summary>
        protected override void SetupViewTypes()
        {
            // Starting at the inherited typeCount keeps these ids from colliding with ids the base
            // class has already assigned.
            var viewType = typeCount;

            PromoCodeType = viewType;
            EligiblePromoCodesCardView = viewType;
            InviteToPayViewType = viewType++;
            FacilityInfoType = viewType++;
            TeeTimeDateType = viewType++;
            TeeTimeRateType = viewType++;
            ByReservationHeaderType = viewType++;
            BayReservationType = viewType++;
            ManagePaymentType = viewType++;
            PaymentHeaderType = viewType++;
            PaymentActionType = viewType++;
            InvoiceType = viewType++;
            FeaturedProductsHeaderType = viewType++;
            FeaturedProductsType = viewType++;
            SplitPaymentHeaderType = viewType++;
            SplitPaymentType = viewType++;
            CvvInputType = viewType++;
            ExtraHeaderType = viewType++;
            ExtraType = viewType++;
            OptinHeaderType = viewType++;
            OptinType = viewType++;
            OptCouseAppType = viewType++;
        }

        /// <summary>
        /// ItemCount and GetTypeIndex both subtract one from this, so with a value of 1 no
        /// PaymentActionType rows are ever laid out.
        /// </summary>
        protected override int PaymentActionCount => 1;

        #endregion

        public override int ItemCount
        {
            get
            {
                // With no invoice lines the whole list is empty, which hides every other section
                // too.
                if (InvoiceLineItemCount == 0) return 0;

                // Invite to Pay
                var count = 0;

                // Invite to pay is a single row at the very top.
                if (ShowInviteToPay) count++;

                // Tee Time Details
                count += RateInfoItemCount;

                // By Reservation
                if (IsBayReservationVisible) count += 2;

                // Invoice details
                count += InvoiceLineItemCount;

                // Split payment takes two rows, a header and the switch row.
                if (IsSplitPaymentAvailable) count += 2;

                // Manage payment
                // Payment header
                count++;
                // The two increments are the payment header and the manage payment row, and both
                // are always present when there are invoice lines.
                count++;
                if (IsCvvRequired) count++;

                // Adds 1 - 1 = 0 rows with the current PaymentActionCount.
                count += PaymentActionCount - 1;

                // Extra
                // Header & Switch
                if (IsVoxVisible) count += 2;

                // Opt-In
                // Header & Switch
                if (!IsUserOptedIn && IsOptinConfigEnabled)
                    count += 2;

                // Featured Products
                // Header, and # of Cart Products
                if (IsFeaturedProductsActive)
                    count += FeaturedProducts.Count + 1;

                // CourseApp
                if (IsOptCourseAppEnabled)
                    count += OptStatuses.Count();

                // The sections are summed in a different order from the one GetTypeIndex walks,
                // and only the total matters here. Each condition still has to match the one
                // GetTypeIndex uses for the same section. Example: three rate rows, four invoice
                // lines and two featured products with every other flag off give 3 + 4 + 2 + 3 =
                // 12 rows.
                return count;
            }
        }

        /// <summary>
        /// Walks the sections in display order, returning as soon as the position falls inside one
        /// and otherwise subtracting that section's size. Example: with three rate rows, no invite,
        /// bay or CVV, four invoice lines and two featured products, position 4 is manage payment,
        /// 5 becomes (InvoiceType, 0), 9 is the featured header and 11 is (FeaturedProductsType,
        /// 1).
        /// </summary>
        protected override Tuple<int, int> GetTypeIndex(int position)
        {
            // Invite to Pay
            if (ShowInviteToPay)
            {
                // The decrement is postfix, so the comparison uses the old position and the index
                // returned for this row is -1.
                if (position-- == 0)
                    return new Tuple<int, int>(InviteToPayViewType, position);
            }

            // Tee Time Details
            var rateInfoCount = RateInfoItemCount;
            // Positions 0 to RateInfoItemCount - 1 belong to the rate details section.
            if (position < rateInfoCount)
            {
                // Row 0 is facility info, rows 1 and 2 are date and rate, and any further rate
                // position also falls back to facility info.
                var rateInfoType = FacilityInfoType;
                if (position == 1) rateInfoType = TeeTimeDateType;
                else if (position == 2) rateInfoType = TeeTimeRateType;

                return new Tuple<int, int>(rateInfoType, position);
            }
            // From here on, position is relative to the sections that are still left to walk.
            position -= rateInfoCount;

            // By Reservation
            if (IsBayReservationVisible)
            {
                // Bay reservation is a header followed by one content row, and it is skipped
                // entirely when it is not visible.
                if (position == 0) return new Tuple<int, int>(ByReservationHeaderType, position);
                position--;
                if (position == 0) return new Tuple<int, int>(BayReservationType, position);
                position--;
            }

            // Payment header
            if (position == 0) return new Tuple<int, int>(PaymentHeaderType, position);
            // The payment header always comes before manage payment, which reverses the order of
            // the increments in ItemCount without changing the total.
            position--;

            // Manage payment
            if (position == 0) return new Tuple<int, int>(ManagePaymentType, position);
            position--;

            if (IsCvvRequired)
            {
                // The CVV row sits directly under manage payment only when a CVV is required.
                if (position == 0) return new Tuple<int, int>(CvvInputType, position);
                position--;
            }

            var paymentActionCount = PaymentActionCount - 1;
            // With PaymentActionCount at 1 this count is 0, so this branch never returns.
            if (position < paymentActionCount) return new Tuple<int, int>(PaymentActionType, position);
            position -= paymentActionCount;

            // Invoice details
            var invoiceCount = InvoiceLineItemCount;
            // The invoice index is the line item's position within the bill, which the bind code
            // passes on as the row index.
            if (position < invoiceCount) return new Tuple<int, int>(InvoiceType, position);
            position -= invoiceCount;

            // Featured Products
            if (IsFeaturedProductsActive)
            {
                // Featured products are the header first, then one row per product, indexed 0 to
                // Count - 1.
                if (position == 0) return new Tuple<int, int>(FeaturedProductsHeaderType, position);
                position--;
                if (position < FeaturedProducts.Count) return new Tuple<int, int>(FeaturedProductsType, position);
                position -= FeaturedProducts.Count;
            }

            if (IsSplitPaymentAvailable)
            {
                // These two comparisons are postfix as well, so the header comes back with index
                // -1 and the switch row with -1 too.
                if (position-- == 0) return new Tuple<int, int>(SplitPaymentHeaderType, position);
                if (position-- == 0) return new Tuple<int, int>(SplitPaymentType, position);
            }

            // Extra
            if (IsVoxVisible)
            {
                if (position == 0) return new Tuple<int, int>(ExtraHeaderType, position);
                position--;
                if (position == 0) return new Tuple<int, int>(ExtraType, position);
                position--;
            }

            // Opt-In
            if (!IsUserOptedIn && IsOptinConfigEnabled)
            {
                if (position == 0) return new Tuple<int, int>(OptinHeaderType, position);
                position--;
                if (position == 0) return new Tuple<int, int>(OptinType, position);
                position--;
            }

            // CourseApp
            if (position < OptStatuses.Count) return new Tuple<int, int>(OptCouseAppType, position);

            // Reached only when the position is past every section, meaning ItemCount counted more
            // rows than this walk lays out.
            throw new Exception("Code changes here must be consistent with ItemCount");
        }

        /// <summary>
        /// Runs at the end of OnBindViewHolder, so the styling here is applied on top of what the
        /// type branch has just bound. It is skipped for rows where that method returns early.
        /// </summary>
        private void SetTotalsAndStyles(int index, int type, RecyclerView.ViewHolder holder)
        {
            if (type == FacilityInfoType)
            {
                holder.ItemView.FindViewById<RatingBar>(Resource.Id.courseRating).SetPrimaryStyle();
                holder.ItemView.FindViewById<TextView>(Resource.Id.reviewsText).SetPrimaryStyleWithoutBackground();
            }
            else if (type == InvoiceType)
            {
                // For the last invoice row, when prepaid is required, this overwrites the label
                // text and replaces the tt_rate_background the bind branch set with a solid brand
                // colour.
                if (ShowPrepaidRequirement && index == LastInvoiceSectionRowIndex)
                {
                    var invoiceLineItem = holder as LineItemViewHolderV2;
                    var messageView = holder.ItemView.FindViewById<TextView>(Resource.Id.itemLabel);
                    messageView.Text = TeeTimeCheckoutFlowResource.CourseRequiresPrepaidTeeTimes;
                    invoiceLineItem.RelativeLayout.SetBackgroundColor(Mobile.AppTheme.Droid.DroidColors.BrandPrimary);
                }
            }
        }

        /// <summary>
        /// Every type listed here shares the single tt_header_item layout and the text-only binding
        /// at the top of OnBindViewHolder.
        /// </summary>
        protected override bool IsHeaderViewType(int viewType)
        {
            return
                viewType == ByReservationHeaderType ||
                viewType == SplitPaymentHeaderType ||
                viewType == CharityHeaderType ||
                viewType == PaymentHeaderType ||
                viewType == ExtraHeaderType ||
                viewType == OptinHeaderType ||
                viewType == FeaturedProductsHeaderType;
        }

        /// <summary>
        /// Types with no matching branch, such as PaymentHeaderType, get an empty title and so the
        /// short fixed height.
        /// </summary>
        protected override string GetHeaderSectionText(int viewType)
        {
            var sectionTitle = string.Empty;

            // ToUpper uses the current culture, so the casing follows the device locale.
            if (viewType == FeaturedProductsHeaderType) sectionTitle = CourseAppsResources.FeaturedProductsTitle.ToUpper();
            else if (viewType == ByReservationHeaderType) sectionTitle = TeeTimeCheckoutFlowResource.BayReservation;
            else if (viewType == SplitPaymentHeaderType) sectionTitle = TeeTimeCheckoutFlowResource.SplitPaymentHeader;
            else if (viewType == CharityHeaderType) sectionTitle = TeeTimeCheckoutFlowResource.Charity;
            else if (viewType == ExtraHeaderType) sectionTitle = TeeTimeCheckoutFlowResource.Extra;
            else if (viewType == OptinHeaderType && IsOptinConfigEnabled) sectionTitle = TeeTimeCheckoutFlowResource.StayConnected;

            return sectionTitle;
        }

        /// <summary>
        /// Resolves the row's type and section index, binds by type, and then applies
        /// SetTotalsAndStyles.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var typeIndex = GetTypeIndex(position);
            var type = typeIndex.Item1;
            var index = typeIndex.Item2;

            if (IsHeaderViewType(type))
            {
                var singleHolder = holder as SingleViewHolder<TextView>;
                var headerText = GetHeaderSectionText(type);
                singleHolder.View.Text = headerText;

                // A blank title collapses the header to NoTitleHeaderHeight. A titled header goes
                // back to WrapContent, which matters because header holders are recycled across
                // sections.
                if (string.IsNullOrWhiteSpace(headerText))
                {
                    singleHolder.View.LayoutParameters.Height = NoTitleHeaderHeight;
                }
                else
                {
                    singleHolder.View.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                }
            }
            else if (type == FacilityInfoType)
                ModuleUiUtil.SetCourseDetails(holder as FacilityInfoReviewsViewHolder, FacilitySummary, null);
            else if (type == TeeTimeDateType)
                ModuleUiUtil.SetTeeTimeDateTime(holder as TeeTimeDateViewHolder, TeeTimeDateTime);
            else if (type == TeeTimeRateType)
                ModuleUiUtil.SetRateNameTags(holder as TeeTimeRateViewHolder, TeeTimeRateName, TeeTimeRateTags, AnimateRateTags, string.Empty);
            else if (type == EstimatedSavingsType)
            {
                // If the holder is not an estimated savings holder the method returns here, so
                // SetTotalsAndStyles is not run for that row.
                if (!(holder is EstimatedSavingsViewHolder estimatedSavingsViewHolder))
                    return;

                estimatedSavingsViewHolder.SetUi(EstimatedSavings, OnEstimatedSavingsClickAction);
            }
            else if (type == BayReservationType)
            {
                var bayReservationViewHolder = holder as BayReservationViewHolder;
                // The handler is created at bind time and reports the group size limit, or 0 when
                // there is no bill.
                bayReservationViewHolder.OnLearnMore = () => ShowBayReservationDetailsEvent?.Invoke(this, InvoiceBill?.GroupSizeLimit ?? 0);
                // Facilities whose GolfRange is Pass get the prepaid wording, and all others get
                // the standard bay reservation copy.
                var bayReservation3rdSentence = FacilitySummary.GolfRange == Mobile.Models.DataContracts.GolfRange.Pass
                    ? TeeTimeCheckoutFlowResource.PrePaidBayReservationCopyHtml
                    : TeeTimeCheckoutFlowResource.BayReservationCopyHtml;
                bayReservationViewHolder.MainLabel.TextFormatted = UiUtils.FromHtml(bayReservation3rdSentence);
            }
            else if (type == InvoiceType)
            {
                // The per-player price row replaces the first invoice line and returns early, so
                // none of the line item styling below is applied to it.
                if (IsGuestRateActive && IsAuthenticated && index == 0)
                {
                    CheckoutTableSourceUtils.SetPricesPerPlayer(
                        (InvoiceBill as CourseAppCheckoutInvoicePaymentBill),
                         CurrencyCode,
                         holder as ILabelPriceView);
                    return;
                }

                var itemView = holder as LineItemViewHolderV2;
                // The background and the click state are reset on every bind because a recycled
                // holder may still carry the prepaid styling or the handler of another row.
                itemView.RelativeLayout.SetBackgroundColor(Color.White);

                // The scheduled payment row and the prepaid row each open their own details event
                // and show the accessory; every other invoice row clears both.
                if (ShowSchedulePayment && index == ShowSchedulePaymentRowIndex)
                {
                    itemView.OnClick = () => ShowDelayedPaymentDetailsEvent?.Invoke(this, new EventArgs());
                    itemView.DetailAccessoryVisible = true;
                }
                else if (ShowPrepaidRequirement && index == LastInvoiceSectionRowIndex)
                {
                    itemView.RelativeLayout.SetBackgroundResource(Resource.Drawable.tt_rate_background);
                    itemView.DetailAccessory.SetColorFilter(Color.White, PorterDuff.Mode.Multiply);
                    itemView.OnClick = () => ShowPrepaidRequiredDetailsEvent?.Invoke(this, new EventArgs());
                    itemView.DetailAccessoryVisible = true;
                }
                else
                {
                    itemView.OnClick = null;
                    itemView.DetailAccessoryVisible = false;
                }

                // Label and price come from the bill at this index after the row's state has been
                // set.
                CheckoutUiUtil.SetInvoiceUi(holder as ILabelPriceView, index, CurrencyCode, InvoiceBill);
            }
            else if (IsFeaturedProductsActive && type == FeaturedProductsType && index < FeaturedProducts.Count)
            {
                // The index is bounded by FeaturedProducts.Count in the branch condition above, so
                // the list is read only within range.
                var viewHolder = holder as FeaturedProductViewHolder;
                viewHolder.SetUi(FeaturedProducts[index]);
            }
            else if (type == EligiblePromoCodesCardView)
            {
                // This id is shared with PromoCodeType and InviteToPayViewType, so rows of those
                // types reach this branch first and the branches below for them are not taken.
                var viewholder = holder as EligiablePromoCodesCardViewHolder;
                viewholder.SetUi(checkoutEligiblePromoCodesCardView);
            }
            else if (type == SplitPaymentType)
            {
                var splitPaymentViewHolder = holder as SplitPaymentViewHolder;
                splitPaymentViewHolder.MainLabel.Text = TeeTimeCheckoutFlowResource.SplitPaymentInviteFriends;
                splitPaymentViewHolder.SplitPaymentOverlayAction.Text = TeeTimeCheckoutFlowResource.SplitPaymentHowItWorks;
                // The switch is set from IsSplitPaymentOn on each bind, so it follows the adapter
                // state rather than the state of a recycled view.
                splitPaymentViewHolder.SplitPaymentSwitch.Checked = IsSplitPaymentOn;
            }
            else if (type == ManagePaymentType)
            {
                // GetViewHolder creates a PaymentMethodViewHolderV2 for this type, and it is used
                // here through IPaymentMethodView.
                var viewHolder = holder as IPaymentMethodView;

                CheckoutUiUtil.BindManagePaymentUi(
                    viewHolder, 
                    SelectedPaymentOption, 
                    false);

                viewHolder.SectionTitle = TeeTimeCheckoutFlowResource.Payment;
                holder.ItemView.SetBackgroundColor(Color.White);
            }
            else if (type == CvvInputType && holder is CvvInputViewHolder cvvInputViewHolder)
            {
                // The label and helper text come from resources, and the info action is handed to
                // the holder.
                var cvvInputItem = new CvvInputItem
                {
                    LabelText = PaymentManagerResource.CvvLabel,
                    HelperText = PaymentManagerResource.CvvHelperText,
                    ShowInfo = ShowCvvInfoAction
                };
                cvvInputViewHolder.SetUi(cvvInputItem);
                // Keeps the bound CVV holder in the inherited cvvViewHolder field, so it is
                // replaced whenever the row is bound again.
                cvvViewHolder = cvvInputViewHolder;
            }
            else if (type == PaymentActionType)
            {
                // The gift card amount and the promo code count fall back to 0 when the bill or
                // the code list is null.
                CheckoutUiUtil.BindPaymentActionUi(
                    holder as IPaymentActionView,
                    index,
                    CurrencyCode,
                    IsAccountCreditApplicable,
                    AccountCreditApplied,
                    IsGiftCardApplicable,
                    InvoiceBill?.GiftCardApplied ?? 0,
                    PromoCodes?.Count ?? 0,
                    InvoiceBill.DueNow);
            }
            else if (type == CharityActionType)
            {
                // The index is the charity's position within CharityConfigs.
                var moduleIndex = index;
                var viewholder = holder as CheckoutCharityViewHolder;
                viewholder.SetUi(CharityConfigs[moduleIndex]);
            }
            else if (type == PromoCodeType)
            {
                CheckoutUiUtil.SetPromoCodeUi(holder as IPromoCodeRemoveView, index, PromoCodes);
            }
            else if (type == ExtraType)
            {
                var viewHolder = holder as VoxViewHolder;
                // The switch shows the last remembered election and is disabled while a purchase
                // is in progress.
                viewHolder.ElectionSwitch.Checked = _lastVoxElection;
                viewHolder.ElectionSwitch.Enabled = !IsPurchasing;
            }
            else if (type == OptinType && IsOptinConfigEnabled)
            {
                var viewHolder = holder as OptinToggleViewHolder;
                viewHolder.OptinSwitch.Checked = _lastOptinElection;
                // LinkMovementMethod makes links inside the opt-in copy respond to taps.
                viewHolder.OptinCopy.MovementMethod = new Android.Text.Method.LinkMovementMethod();
            }
            else if (IsOptCourseAppEnabled)
            {
                var viewHolder = holder as OptCourseViewHolder;
                // With the null-conditional call, a holder that is not an OptCourseViewHolder
                // skips the call, and OptStatuses is not indexed at all.
                viewHolder?.SetData(OptStatuses[index]);
            }

            // Runs for every type that did not return early above.
            SetTotalsAndStyles(index, type, holder);
        }

        /// <summary>
        /// Checks types in order and returns the first match, and types gated by a flag fall
        /// through to the exception when their flag is off.
        /// </summary>
        protected override RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (IsHeaderViewType(viewType))
            {
                var view = InflateView<TextView>(Resource.Layout.tt_header_item, parent);

                return new SingleViewHolder<TextView>(view);
            }

            // A featured product row is only created while the section is active. If the flag is
            // off, the type reaches the exception at the end.
            if (IsFeaturedProductsActive && viewType == FeaturedProductsType)
            {
                var view = InflateView(Resource.Layout.checkout_featured_product_view_holder, parent);

                return new FeaturedProductViewHolder(view);
            }

            // OptCouseAppType is an instance value, so the check is made against this adapter's
            // own id.
            if (IsOptCourseAppEnabled && viewType == OptCouseAppType)
            {
                var view = InflateView(Resource.Layout.check_out_opt_course_app_view_holder, parent);

                return new OptCourseViewHolder(view);
            }

            if (viewType == InviteToPayViewType)
            {
                // Wraps the existing InviteToPayView instead of inflating a new one, and because
                // the id is shared, PromoCodeType and EligiblePromoCodesCardView also end up here.
                return new SingleViewHolder<View>(InviteToPayView);
            }

            if (viewType == FacilityInfoType)
            {
                var view = InflateView(Resource.Layout.tt_facility_info_reviews_view_holder, parent);

                return new FacilityInfoReviewsViewHolder(view);
            }

            if (viewType == TeeTimeDateType)
            {
                var view = InflateView(Resource.Layout.tt_tee_time_date_view_holder, parent);

                return new TeeTimeDateViewHolder(view);
            }

            if (viewType == TeeTimeRateType)
            {
                var view = InflateView(Resource.Layout.tt_tee_time_rate_view_holder, parent);

                return new TeeTimeRateViewHolder(view);
            }

            if (viewType == EstimatedSavingsType)
            {
                var view = InflateView(Resource.Layout.tt_estimated_savings_view_holder, parent);

                return new EstimatedSavingsViewHolder(view);
            }

            if (viewType == BayReservationType)
            {
                var view = InflateView(Resource.Layout.tt_bay_reservation_view_holder, parent);

                return new BayReservationViewHolder(view);
            }

            if (viewType == InvoiceType)
            {
                var view = InflateView(Resource.Layout.tt_line_item_view_holder, parent);

                return new LineItemViewHolderV2(view);
            }

            if (viewType == EligiblePromoCodesCardView)
            {
                var view = InflateView(Resource.Layout.tt_eligible_promocodes_card_view_holder, parent);

                return new EligiablePromoCodesCardViewHolder(view);
            }

            if (viewType == SplitPaymentType)
            {
                var view = InflateView<View>(Resource.Layout.tt_split_payment_view_holder, parent);
                var viewholder = new SplitPaymentViewHolder(view);

                // The switch and the overlay action are published through inherited properties
                // each time this holder is created, so they point at the newest split payment
                // view.
                SplitPaymentSwitch = viewholder.SplitPaymentSwitch;
                SplitPaymentOverlayAction = viewholder.SplitPaymentOverlayAction;

                return viewholder;
            }

            if (viewType == CharityActionType)
            {
                var view = InflateView(Resource.Layout.tt_charity_info_view_holders, parent);

                return new CheckoutCharityViewHolder(view);
            }

            if (viewType == ManagePaymentType)
            {
                var view = InflateView(Resource.Layout.tt_payment_method_good_view_holder, parent);

                return new PaymentMethodViewHolderV2(view);
            }

            if (viewType == CvvInputType)
            {
                var view = InflateView(Resource.Layout.tt_cvv_input_view_holder, parent);

                return new CvvInputViewHolder(view);
            }

            if (viewType == PaymentActionType)
            {
                var view = InflateView(Resource.Layout.tt_payment_action_view_holder, parent);

                return new PaymentActionViewHolder(view);
            }

            if (viewType == PromoCodeType)
            {
                var view = InflateView(Resource.Layout.tt_promo_code_view_holder, parent);

                return new PromoCodeRemoveViewHolder(view);
            }

            if (viewType == ExtraType)
            {
                var view = InflateView(Resource.Layout.tt_vox_view_holder, parent);

                return new VoxViewHolder(view);
            }

            // An opt-in row is only created while the opt-in config is enabled, matching the
            // condition in GetHeaderSectionText and OnBindViewHolder.
            if (viewType == OptinType && IsOptinConfigEnabled)
            {
                var view = InflateView(Resource.Layout.tt_optin_toggle_view_holder, parent);

                return new OptinToggleViewHolder(view);
            }

            // Reached for any view type not matched above, including flag-gated types whose flag
            // is currently off.
            throw new Exception("Code changes here must be consistenty with GetItemViewType!!!");
        }

    }
}

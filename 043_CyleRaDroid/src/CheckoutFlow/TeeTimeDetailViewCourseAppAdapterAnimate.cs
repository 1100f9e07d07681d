/*
 * Lays out a tee time detail screen on top of TeeTimeDetailViewAdapterAnimate, adding golfer
 * partner rows, a styled golfer count selector, and invoice rows split by main, alternate and
 * guest rates. GetTypeIndex walks the layout in order: rate info, a separator, the golfer count
 * row, partner rows, the invoice block, the split payment block and policy rows. Each Get...Index
 * helper either claims the position or returns it rebased past its section. OnCreateViewHolder
 * builds holders for the added view types. OnBindViewHolder lets the base bind first, except for
 * alternate-rate invoice rows, which are bound here alone. Partner row actions are passed out
 * through the public event handlers.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.PartnerBooking;
using CyleRa.Business.Service;
using CyleRa.Checkout.Droid.TeeTimeDetailView;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.CheckoutFlow.ViewHolders;
using CyleRa.Droid.Util;
using CyleRa.Droid.Views;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.CheckoutFlow
{
    public class TeeTimeDetailViewCourseAppAdapterAnimate : TeeTimeDetailViewAdapterAnimate, ITeeTimeAlternateRateDetailScreen
    {
        /// <summary>
        /// View type ids compared against the types returned by GetTypeIndex. They work only while
        /// they stay distinct from the base adapter's type values.
        /// </summary>
        protected static int GolferPartnerType = 8;
        protected static int AddPlayerPartnerType = 9;

        /// <summary>
        /// Raised when the add-partner row's link is used.
        /// </summary>
        public EventHandler OnPlayerPartnerAddedEvent;
        public EventHandler<PlayerPartnerEventArgs> OnPlayerPartnerSearchEvent;
        public EventHandler OnPlayerPartnerClearedEvent;

        /// <summary>
        /// The price SetTotalPrices renders for invoice rows that fall past the per-rate rows.
        /// </summary>
        public ItemSummaryPrice CorrectedTotalPrice { get; set; }

        public List<GolfPartner> PlayerPartners { get; set; }

        /// <summary>
        /// With no total price there are no invoice rows at all, and therefore no invoice
        /// separators either.
        /// </summary>
        protected override int InvoiceLineItemCount =>
            base.TotalPrice == null ? 0 :
                TeeTimeCheckoutFlowResource.RowCountTeetimeDetail + (InvoiceFees?.Count ?? 0) + OptionalRows;

        /// <summary>
        /// Partner rows appear only for an authenticated user with player partners active and more
        /// than one golfer. A null list yields one row, which GetGolfPartnerIndex makes the
        /// add-partner row. Otherwise there is one row per partner.
        /// </summary>
        public int GolferPartnerItemCount => IsPlayerPartnerActive && IsAuthenticated && GolferCount > 1 ?
                (PlayerPartners != null ? PlayerPartners.Count : 1) : 0;

        /// <summary>
        /// Only the partner rows are added to the base count, and the layout mapped in GetTypeIndex
        /// must add up to this total.
        /// </summary>
        public override int ItemCount => base.ItemCount + GolferPartnerItemCount;

        public TeeTimeDetailViewCourseAppAdapterAnimate(IInvoiceGolferCountProvider golferCountProvider, Context context)
            : base(golferCountProvider, context)
        {
        }

        protected override Tuple<int, int> GetTypeIndex(int position)
        {
            (var index, var itemType) = GetRateInfoIndex(position);
            position = index;

            if (itemType.HasValue)
            {
                return new Tuple<int, int>(itemType.Value, position);
            }

            // The post-decrement compares first and then moves past the row, so each check
            // consumes exactly one position.
            if (position-- == 0)
            {
                return new Tuple<int, int>(SeparatorType, 0);
            }

            if (position-- == 0)
            {
                return new Tuple<int, int>(GolferCountType, position);
            }

            (index, itemType) = GetGolfPartnerIndex(position);
            position = index;

            if (itemType.HasValue)
                return new Tuple<int, int>(itemType.Value, position);

            (index, itemType) = GetInvoiceLineItemIndex(position);
            position = index;

            if (itemType.HasValue)
            {
                return new Tuple<int, int>(itemType.Value, position);
            }

            (index, itemType) = GetSplitPaymentIndex(position);
            position = index;

            if (itemType.HasValue)
            {
                return new Tuple<int, int>(itemType.Value, position);
            }

            var policyItems = PolicyItemCount;

            if (position < policyItems)
            {
                return new Tuple<int, int>(PolicyType, position);
            }

            // A position past the policy rows means ItemCount counts more rows than this mapping
            // places.
            throw new Exception("Code changes here must be consistent with ItemCount");
        }

        private void SetTotalPrices(int index, LineItemViewHolder liHolder)
        {
            // OptionalRows is removed so the detail utility sees rows numbered from its own first
            // row. For example, index 3 with 1 optional row is rendered as row 2.
            var localIndex = index - OptionalRows;
            try
            {
                DetailInvoiceUiUtil.SetDetailUi(liHolder, localIndex, GolferCount, GroupSize, CurrencyCode, CorrectedTotalPrice, SinglePlayerPriceAmount, GolfRange);
            }
            catch (System.Exception exception)
            {
                ExceptionService.LogException(exception, "TeeTimeDetailViewCourseAppAdapterAnimate", "SetTotalPrices");
            }
            UpdateInvoiceTotalStyles(liHolder);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var typeIndex = GetTypeIndex(position);
            int itemType = typeIndex.Item1;

            // Alternate-rate invoice rows skip the base bind and are filled entirely by
            // OnBindInvoiceWithAlternateRateViewHolder.
            if (itemType == InvoiceType && GuestRateActive && (AlternateGolferCount > 0 || GuestGolferCount > 0))
            {
                OnBindInvoiceWithAlternateRateViewHolder(holder, typeIndex.Item2);
            }
            else
            {
                // For every other row the base adapter binds first, and the branches below add
                // styling and actions.
                base.OnBindViewHolder(holder, position);
                if (itemType == FacilityInfoType)
                {
                    OnBindFacilityInfoViewHolder(holder);
                }
                else if (itemType == GolferCountType)
                {
                    OnBindGolferCountViewHolder(holder);
                }
                else if (itemType == AddPlayerPartnerType)
                {
                    OnBindAddPlayerPartnerViewHolder(holder);
                }
                else if (itemType == GolferPartnerType)
                {
                    OnBindGolferPartnerViewHolder(holder, typeIndex.Item2);
                }
                else if (itemType == InvoiceType)
                {
                    OnBindInvoiceViewHolder(holder);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == GolferCountType)
            {
                var golferCountView = InflateView<View>(Resource.Layout.teetime_golfer_count_item, parent);
                var golferCountViewHolder = new GolferCountViewHolder(golferCountView);
                // GolferCountSegmentGroup keeps the segment group of the most recently created
                // golfer count holder.
                GolferCountSegmentGroup = golferCountViewHolder.GolferCountSegmentControl;
                return golferCountViewHolder;
            }

            if (viewType == AddPlayerPartnerType)
            {
                var playerPartnerView = InflateView<View>(Resource.Layout.teetimeaddplayerpartner, parent);
                return new ActionLinkViewHolder(playerPartnerView);
            }

            if (viewType == GolferPartnerType)
            {
                var playerPartnerView = InflateView<View>(Resource.Layout.teetimeplayerpartner, parent);
                return new PlayerPartnerSelectorViewHolder(playerPartnerView);
            }

            if (viewType == InvoiceType)
            {
                var lineItemView = InflateView<View>(Resource.Layout.teetime_invoice_item, parent);
                return new LineItemViewHolder(lineItemView);
            }

            return base.OnCreateViewHolder(parent, viewType);
        }

        /// <summary>
        /// Restyles every child of the segmented group, the checked one as selected and the rest as
        /// unselected. Each child must be both ICheckable and a TextView, or the casts throw. The
        /// event args are not read, so the method can be called with null for the initial styling.
        /// </summary>
        private void SetStyleChecks(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            //called when the selector is clicked
            var segmentedGroup = (SegmentedGroup) sender;
            for (var i = 0; i < segmentedGroup.ChildCount; i++)
            {
                var checkedRadio = segmentedGroup.GetChildAt(i);
                if (((ICheckable) checkedRadio).Checked)
                {
                    TextViewStyles.SetSelectedRadio((TextView) checkedRadio);
                }
                else
                {
                    TextViewStyles.SetNoSelectedRadio((TextView) checkedRadio, true);
                }
            }
        }

        private (int, int?) GetRateInfoIndex(int position)
        {
            int infoItemCount = RateInfoItemCount;

            // Positions 0, 1 and 2 map to facility, tee time date and rate. Any further rate info
            // position keeps the facility type.
            if (position < infoItemCount)
            {
                int itemType = FacilityInfoType;
                switch (position)
                {
                    case 1:
                        itemType = TeeTimeDateType;
                        break;
                    case 2:
                        itemType = TeeTimeRateType;
                        break;
                }

                return (position, itemType);
            }
            else
            {
                position -= infoItemCount;
                return (position, null);
            }
        }

        private (int, int?) GetGolfPartnerIndex(int position)
        {
            int playerPartnerItemCount = GolferPartnerItemCount;

            if (position < playerPartnerItemCount)
            {
                // With a null or empty partner list, the first partner row is the add-partner
                // link. Otherwise each row shows the partner at that index.
                if (position == 0 && (PlayerPartners == null || PlayerPartners.Count == 0))
                {
                    return (position, AddPlayerPartnerType);
                }

                return (position, GolferPartnerType);
            }
            else
            {
                position -= playerPartnerItemCount;
                return (position, null);
            }
        }

        private (int, int?) GetInvoiceLineItemIndex(int position)
        {
            int invoiceLineItemCount = InvoiceLineItemCount;

            // With no invoice lines the whole block is skipped, both separators included, and the
            // position passes through unchanged.
            if (invoiceLineItemCount > 0)
            {
                if (position-- == 0)
                {
                    return (0, SeparatorType);
                }

                if (position < invoiceLineItemCount)
                {
                    return (position, InvoiceType);
                }
                else
                {
                    // The block is a separator, then the line items indexed from 0, then a closing
                    // separator.
                    position -= invoiceLineItemCount;
                }

                if (position-- == 0)
                {
                    return (0, SeparatorType);
                }
            }
            return (position, null);
        }

        private (int, int?) GetSplitPaymentIndex(int position)
        {
            // When split payment is available it takes two rows: the split payment row and a
            // separator.
            if (IsSplitPaymentAvailable)
            {
                if (position-- == 0)
                {
                    return (position, SplitPaymentType);
                }

                if (position-- == 0)
                {
                    return (0, SeparatorType);
                }
            }

            return (position, null);
        }

        private void OnBindGolferPartnerViewHolder(RecyclerView.ViewHolder holder, int index)
        {
            var playerPartnerViewHolder =
                                holder as PlayerPartnerSelectorViewHolder;
            // The commands read PlayerPartners[index] when invoked, so they use the list as it is
            // at click time, not at bind time.
            playerPartnerViewHolder.SetUi(PlayerPartners[index], index);
            //assign actions
            playerPartnerViewHolder.PlayerPartnerCommand = () =>
            {
                OnPlayerPartnerSearchEvent?.Invoke(this, new PlayerPartnerEventArgs() { PlayerPartner= PlayerPartners[index] });
            };
            playerPartnerViewHolder.ClearPlayerPartnerCommand = () =>
            {
                // Clearing raises the event without naming which partner was cleared.
                OnPlayerPartnerClearedEvent?.Invoke(this, new EventArgs());
            };
        }

        private void OnBindFacilityInfoViewHolder(RecyclerView.ViewHolder holder)
        {
            var facilityRatingBar = holder.ItemView.FindViewById<RatingBar>(Resource.Id.ratingBar);
            RatingStyles.SetPrimaryStyle(facilityRatingBar);

            var facilityTitle = holder.ItemView.FindViewById<TextView>(Resource.Id.facilityTitle);
            facilityTitle.SetPrimaryStyleWithoutBackground();
        }

        private void OnBindAddPlayerPartnerViewHolder(RecyclerView.ViewHolder holder)
        {
            var actionLinkItem =
                holder as ActionLinkViewHolder;
            actionLinkItem.ActionLinkCommand = () =>
            {
                OnPlayerPartnerAddedEvent?.Invoke(this, new EventArgs());
            };
        }

        private void OnBindInvoiceViewHolder(RecyclerView.ViewHolder holder)
        {
            var lineItemHolder = holder as LineItemViewHolder;
            lineItemHolder.relativeLayout.SetBackgroundColor(Color.White);
            UpdateInvoiceTotalStyles(lineItemHolder);
        }

        private void OnBindGolferCountViewHolder(RecyclerView.ViewHolder holder)
        {
            var golferCountViewHolder = holder as GolferCountViewHolder;
            var segmentGroup =
                golferCountViewHolder.GolferCountSegmentControl;
            // Subscribing and then calling the handler directly styles the current selection at
            // once and restyles it on each later change.
            segmentGroup.CheckedChange += SetStyleChecks;
            SetStyleChecks(segmentGroup, null);
        }

        private void OnBindInvoiceWithAlternateRateViewHolder(RecyclerView.ViewHolder holder, int index)
        {
            var lineItemHolder = holder as LineItemViewHolder;
            lineItemHolder.relativeLayout.SetBackgroundColor(Color.White);
            // With the banner shown, row 0 is a brand-coloured member-guest notice, and the rate
            // rows shift down by one.
            if (index == 0 && ShowBanner)
            {
                lineItemHolder.relativeLayout.SetBackgroundColor(DroidColors.BrandPrimary);
                CheckoutTableSourceUtils.SetMemberGuestRateNotification(lineItemHolder);
            }
            else if ((index == 1 && ShowBanner) || index == 0)
            {
                // The main rate row is row 1 after a banner, or row 0 without one. Its greens fee
                // subtotal is the single player price times the main golfer count, e.g. 40 × 3 =
                // 120. Each rate branch writes into the shared TotalPrice subtotal, so the stored
                // value matches whichever rate row was bound last.
                TotalPrice.GreensFeeItem.SubTotal = SinglePlayerPriceAmount * MainGolferCount;
                DetailInvoiceUiUtil.SetDetailUi(lineItemHolder, 0, MainGolferCount, GroupSize, CurrencyCode, TotalPrice, SinglePlayerPriceAmount, GolfRange);
            }
            else if (index == 1 && ShowAlternate)
            {
                // The alternate row appears at index 1 when there is no banner. Value throws if
                // AlternateSinglePlayerPriceAmount is empty, so this branch needs a price whenever
                // ShowAlternate is true.
                TotalPrice.GreensFeeItem.SubTotal = AlternateSinglePlayerPriceAmount.Value * AlternateGolferCount;
                DetailInvoiceUiUtil.SetDetailUi(lineItemHolder, 0, AlternateGolferCount, GroupSize, CurrencyCode, AlternateTotalPrice, AlternateSinglePlayerPriceAmount.Value, GolfRange);
            }
            else if ((index == 2 && ShowAlternate || index == 1 || (index == 2 && ShowBanner)) && ShowGuest)
            {
                // The guest row follows the main row and any banner or alternate row. A missing
                // guest rate counts as zero.
                TotalPrice.GreensFeeItem.SubTotal = GuestRate.GetValueOrDefault() * GuestGolferCount;
                DetailInvoiceUiUtil.SetDetailUi(lineItemHolder, 0, GuestGolferCount, GroupSize, CurrencyCode, TotalPrice, GuestRate.GetValueOrDefault(), GolfRange);
            }
            else
            {
                // Rows past the rate rows are filled from CorrectedTotalPrice through
                // SetTotalPrices.
                SetTotalPrices(index, lineItemHolder);
            }
        }

        /// <summary>
        /// Explicit interface members forward to the base properties, so the interface and the
        /// adapter share one value.
        /// </summary>
        ItemSummaryPrice ITeeTimeAlternateRateDetailScreen.TotalPrice { get => base.TotalPrice; set => base.TotalPrice = value; }

        decimal ITeeTimeAlternateRateDetailScreen.SinglePlayerPriceAmount { get => base.SinglePlayerPriceAmount; set => base.SinglePlayerPriceAmount = value; }

        private void UpdateInvoiceTotalStyles(LineItemViewHolder liHolder)
        {
            var labelView = liHolder.ItemView.FindViewById<TextView>(Resource.Id.teeTimeLineItemTitle);
            // Only the row titled with the total label gets the primary style on its title and
            // price.
            if (labelView?.Text == TeeTimeCheckoutFlowResource.TotalLabel)
            {
                TextViewStyles.SetPrimaryStyleNoButtons(labelView);
                TextViewStyles.SetPrimaryStyleNoButtons(liHolder.ItemView.FindViewById<TextView>(Resource.Id.teeTimeLineItemPrice));
            }
        }

    }
}

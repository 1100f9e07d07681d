/*
 * Builds the row list of a tee time confirmation screen on top of TeeTimeConfirmationViewAdapter,
 * adding separators between the rate info rows, a confirmation number row, a featured products
 * order number row, partner booking rows and cart product lines inside the invoice. ItemCount
 * counts these rows, GetTypeIndexOrUndefinedType maps a position onto them, and the partner branch
 * of OnBindViewHolder rebases positions the same way, all from shared state such as Confirmation,
 * RateInfoItemCount, PartnerBooking, PartnerBookingViewRow and FeaturedProductsConfirmation. A
 * change to one of these must be matched in the others, or rows shift. Positions past the added
 * rows are rebased to 0 and handed to the base mapping. For most rows the base adapter binds
 * first, and this class then restyles the row and adds copy-to-clipboard actions.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.PartnerBooking;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid.TeeTimeConfirmationView;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.CheckoutFlow
{
    public class CourseAppTeeTimeConfirmationViewAdapter : TeeTimeConfirmationViewAdapter
    {
        /// <summary>
        /// When true together with IsAuthenticated, the first invoice row is re-rendered with
        /// per-player prices.
        /// </summary>
        public bool IsGuestRateActive { get; set; }
        /// <summary>
        /// Its ReservationID is appended on a second line under the main confirmation number,
        /// unless PartnerBooking hides that number.
        /// </summary>
        public ReservationConfirmation GuestConfirmation { get; set; }
        public ReservationConfirmation AlternateConfirmation { get; set; }

        /// <summary>
        /// A non-null value adds one order number row to ItemCount and to the layout. A non-blank
        /// value also adds CartProducts as invoice lines.
        /// </summary>
        public string FeaturedProductsConfirmation { get; set; }

        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// Must be non-null whenever PartnerBooking is true, because ItemCount and the type mapping
        /// read its Count. One row is shown per entry, after a leading separator.
        /// </summary>
        public List<PartnerBookingViewRow> PartnerBookingViewRow { get; set; }
        public int PartnerBookingType { get; set; }

        /// <summary>
        /// When true, the partner block replaces the confirmation separator and number rows, and
        /// SetConfirmationNumber hides the number text.
        /// </summary>
        public bool PartnerBooking { get; set; }

        public CourseAppTeeTimeConfirmationViewAdapter(Context context, IInviteToPlayFragmentProvider inviteViewProvider, IAdFragmentProvider adViewProvider = null)
            : base(context, inviteViewProvider, adViewProvider)
        {
            // Takes the view type after the base's last (LoyaltyType) so it cannot collide with base types.
            PartnerBookingType = LoyaltyType + 1;
        }

        /// <summary>
        /// Internal reservations show no invoice lines. Otherwise the count is the bill's display
        /// count plus one line per cart product when a featured products order exists. For example,
        /// 4 bill lines and 2 products give 6. OnBindInvoiceItem uses the same product count as its
        /// offset.
        /// </summary>
        protected override int InvoiceItemCount =>
            Confirmation?.Status == ReservationStatus.Internal ? 0 :
            (InvoiceBill?.DisplayCount ?? 0) + (!string.IsNullOrWhiteSpace(FeaturedProductsConfirmation) && CartProducts != null ?
            CartProducts.Count : 0);

        public override int ItemCount
        {
            get
            {
                // Example with 3 rate info items, a confirmation, no partner booking and a
                // featured products order: base count + 3, + 2 for the separators between the
                // items (5 rate info rows in all), + 2, + 1.
                int itemCount = base.ItemCount;
                itemCount += RateInfoItemCount;

                if (Confirmation != null)
                {
                    itemCount += RateInfoItemCount - 1; // the separator is removed when rendering the rate info, we need to subtract 1.
                }

                if (Confirmation != null && !PartnerBooking)
                {
                    itemCount += 2; //confirmation number and separator
                }

                if (FeaturedProductsConfirmation != null)
                {
                    itemCount += 1;
                }

                // The partner block is one separator row plus one row per PartnerBookingViewRow
                // entry.
                return itemCount + (PartnerBooking ? PartnerBookingViewRow.Count + 1 : 0);
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Type and index come from the mapping below, so the checks here see the same rows
            // that ItemCount counted.
            var idxTuple = GetTypeIndex(position);
            int viewType = idxTuple.Item1;
            int index = idxTuple.Item2;
            
            if(holder is ItemPartnerViewHolder itemPartnerViewHolder)
            {
                // Rebases the position to the partner block, where 0 is its separator and 1 onward
                // are entries, so entry n is at n - 1 in the list. With 3 rate items and a
                // confirmation, adapter position 6 becomes 1 and binds the first entry.
                position -= Confirmation != null ? RateInfoItemCount * 2 - 1 : 0;
                var booking = PartnerBookingViewRow[position - 1];
                var reservation = booking.ReservationCode;
                // When the first entry has no reservation code, the row shows the main reservation
                // number label and ID instead of a player name.
                if (position == 1 && string.IsNullOrWhiteSpace(reservation))
                {
                    //only show confirmation number as separator
                    itemPartnerViewHolder.SetData(TeeTimeCheckoutFlowResource.TeeTimeConfirmationReservationNumberLabel, Confirmation?.ReservationID.ToString());
                }
                else
                {
                    itemPartnerViewHolder.SetData(booking.PlayerName, reservation);
                }
                // The holder's button copies the row's value to the clipboard.
                itemPartnerViewHolder.ButtonAction = ClipboardUtil.CopyToClipboard;
            }
            else
            {
                // The base adapter binds the row first. The branches below only restyle it or
                // overwrite fields the base set.
                base.OnBindViewHolder(holder, position);

                if (viewType == ConfirmationType)
                {
                    // Runs after the base bind, so the guest ID is appended to the number text
                    // already in the view.
                    SetConfirmationNumber(holder.ItemView);
                    
                    ((ReservationConfirmationViewHolder)holder).ButtonAction = ClipboardUtil.CopyToClipboard;
                    ((ReservationConfirmationViewHolder)holder).NumberColor = DroidColors.BrandPrimary;
                }
                else if (viewType == FacilityInfoType)
                {
                    var facilityTitle = holder.ItemView.FindViewById<TextView>(Resource.Id.facilityTitle);
                    facilityTitle.SetPrimaryStyleWithoutBackground();
                    var facilityRatingBar = holder.ItemView.FindViewById<RatingBar>(Resource.Id.ratingBar);
                    RatingStyles.SetPrimaryStyle(facilityRatingBar);
                    var facilityAddress = holder.ItemView.FindViewById<TextView>(Resource.Id.facilityAddress);
                    facilityAddress.SetPrimaryStyleWithoutBackground();
                }
                else if (viewType == InvoiceType)
                {
                    var nonPayment = holder.ItemView.FindViewById<TextView>(Resource.Id.teeTimeLineItemTitle);
                    var subText = holder.ItemView.FindViewById<TextView>(Resource.Id.teeTimeLineItemSubText);
                    var invoiceItem = (ILabelPriceView)holder;
                    // Only the first invoice row is re-rendered with per-player prices, and only
                    // for an authenticated user with the guest rate active.
                    if (IsGuestRateActive && IsAuthenticated && index == 0)
                        CheckoutTableSourceUtils.SetPricesPerPlayer(InvoiceBill as CourseAppCheckoutInvoicePaymentBill, CurrencyCode, invoiceItem);
                    // The sub-text line is made visible only when both the title and the sub-text
                    // hold text.
                    if (!string.IsNullOrWhiteSpace(nonPayment?.Text) && !string.IsNullOrWhiteSpace(subText?.Text))
                    {
                        subText.Visibility = ViewStates.Visible;
                    }
                }
                else if (viewType == PolicyType)
                    TextViewStyles.SetPrimaryStyleNoButtons((TextView)holder.ItemView);
                else if (viewType == NextActionType)
                {
                    var reservationListViewHolder =
                        holder as SingleActionViewHolder<TextView>;
                    var nextActionView = reservationListViewHolder.View;

                    TextViewStyles.SetPrimaryStyleAsButton(nextActionView);
                }
                else if (viewType == FeaturedProductsConfirmationType)
                {
                    // The featured products order reuses the reservation confirmation row, with
                    // its own label and number in place of the reservation values.
                    var reservationListViewHolder =
                       holder as ReservationConfirmationViewHolder;
                    reservationListViewHolder.ConfirmationNumber = FeaturedProductsConfirmation;
                    reservationListViewHolder.ButtonAction = ClipboardUtil.CopyToClipboard;
                    reservationListViewHolder.LabelText = TeeTimeCheckoutFlowResource.FeaturedProductsOrderNumberLabel;
                    reservationListViewHolder.NumberColor = DroidColors.BrandPrimary;
                }
                else if (viewType == PolicyTextType)
                {
                    var reservationListViewHolder =
                        holder as ReservationPoliciesTextViewHolder;
                    reservationListViewHolder.LinkTextColor = DroidColors.Accent;
                }

            }
        }

        protected override Tuple<int, int> GetTypeIndexOrUndefinedType(int position)
        {
            int infoItemCount = RateInfoItemCount;
            // With 3 rate items and a confirmation, 5 rows are used because separators sit between
            // the items. Without a confirmation, only 3 rows are used.
            int infoRowCount = Confirmation != null ? infoItemCount * 2 - 1 : infoItemCount;
            // Interleaved rate info layout: 0 facility, 1 separator, 2 date, 3 separator, 4 rate.
            // Without a confirmation the rows are not interleaved and map onto the even slots.
            if (position < infoRowCount)
            {
                int itemType = FacilityInfoType;
                // Without a confirmation, doubling skips the separator slots: positions 0, 1 and 2
                // become 0, 2 and 4, and map to facility, date and rate.
                int layoutPosition = Confirmation != null ? position : position * 2;

                //Rate info after separator
                if (layoutPosition == 1)
                {
                    itemType = SeparatorType;
                }
                else if (layoutPosition == 2)
                {
                    itemType = TeeTimeDateType;
                }
                else if (layoutPosition == 3)
                {
                    itemType = SeparatorType;
                }
                else if (layoutPosition == 4)
                {
                    itemType = TeeTimeRateType;
                }

                // The returned index is the raw position within the rate info rows, separators
                // included.
                return new Tuple<int, int>(itemType, position);
            }
            else
            {
                // Must subtract the same rate info row count as ItemCount and OnBindViewHolder, or
                // partner and later rows shift.
                position -= infoItemCount > 0 ? infoRowCount : 0;

                // Inside the partner block, position 0 is the separator and positions 1 to Count
                // are partner rows, indexed from 1.
                if(PartnerBooking && position < PartnerBookingViewRow.Count + 1)
                {
                    if (position == 0)
                    {
                        return new Tuple<int, int>(SeparatorType, position);
                    }
                    else
                    {
                        return new Tuple<int, int>(PartnerBookingType, position);
                    }
                }
                else
                {
                    // Positions after the partner block are rebased, so the confirmation, featured
                    // products and base rows start at 0.
                    if (PartnerBooking && position >= PartnerBookingViewRow.Count + 1)
                    {
                        position -= PartnerBookingViewRow.Count + 1;
                    }

                    //confirmation items
                    if (Confirmation != null && !PartnerBooking)
                    {
                        // Without partner booking, a confirmation takes a separator at 0 and the
                        // number at 1. Each decrement rebases what follows to 0.
                        if (position == 0)
                        {
                            return new Tuple<int, int>(SeparatorType, position);
                        }

                        position--;

                        if (position == 0)
                        {
                            return new Tuple<int, int>(ConfirmationType, position);
                        }

                        position--;
                    }

                    // A non-null featured products order takes one row ahead of the base rows.
                    if(FeaturedProductsConfirmation!=null)
                    {
                        if (position == 0)
                        {
                            return new Tuple<int, int>(FeaturedProductsConfirmationType, position);
                        }

                        position--;
                    }

                    // What remains is indexed from 0 for the base adapter. For example, with a
                    // confirmation and a featured products order, three rows are consumed before
                    // the first base row arrives here as 0.
                    return base.GetTypeIndexOrUndefinedType(position);
                }
            }
        }

        protected override RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            // Partner rows use a holder of their own. All other view types are created by the base
            // adapter.
            if (viewType == PartnerBookingType)
            {
                var reservationView = InflateView(Resource.Layout.reservationitemcircles, parent);
                return new ItemPartnerViewHolder(reservationView);
            }

            return base.GetViewHolder(parent, viewType);
        }

        /// <summary>
        /// Styles the confirmation number view, then hides it for partner bookings or extends it
        /// for guest bookings.
        /// </summary>
        private void SetConfirmationNumber(View view)
        {
            TextView confirmationNum = view.FindViewById<TextView>(Resource.Id.reservationConfirmationCodeNumber);
            confirmationNum.SetPrimaryStyleNoButtons();

            if (PartnerBooking)
            {
                confirmationNum.Visibility = ViewStates.Gone;
            }
            else if (GuestConfirmation != null)
            {
                // Adds to the existing text instead of replacing it, so it relies on the base bind
                // having set the main number first.
                confirmationNum.Text = confirmationNum.Text + "\n" + GuestConfirmation?.ReservationID;
            }
        }

        protected override void OnBindInvoiceSection(RecyclerView.ViewHolder holder, int row)
        {
            var invoiceHolder = holder as LineItemViewHolder;
            // Cart products are passed only when a featured products order number is present,
            // matching InvoiceItemCount.
            var products = string.IsNullOrWhiteSpace(FeaturedProductsConfirmation) ? null : CartProducts;
            CheckoutUiUtil.SetInvoiceUi(invoiceHolder, row, CurrencyCode, InvoiceBill, products, FeaturedProductsOrderResult);
            invoiceHolder.HideImage(true);

            // With a confirmation, only the first invoice row shows the section header label.
            if (Confirmation != null)
            {
                //collapsing section
                invoiceHolder.HeaderLabelVisible = row == 0;
            }

            // Runs after the shared invoice UI is filled, so it can overwrite the label set just
            // before.
            OnBindInvoiceItem(invoiceHolder, row);
        }

        protected override void OnBindInvoiceItem(LineItemViewHolder holder, int row)
        {
            // The offset is the same product line count that InvoiceItemCount adds, so the
            // due-or-paid check accounts for the product lines that share the invoice rows.
            int offset = !string.IsNullOrWhiteSpace(FeaturedProductsConfirmation) && CartProducts != null ? CartProducts.Count : 0;

            if (InvoiceBill.IsDueOrPaidIndex(row, offset))
            {
                holder.Label = InvoiceBill.GetDueOrPaidCopy();
                ReservationDetailUiUtil.SetPaidSubTextStart(InvoiceBill, Confirmation, Payments, holder);
            }
        }
    }
}

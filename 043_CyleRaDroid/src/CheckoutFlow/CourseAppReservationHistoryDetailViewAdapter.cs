/*
 * Turns the tee-time confirmation list into a reservation-history detail list by adding two
 * optional row kinds. Check-in instructions and a separator can appear at the top, and a
 * modify/cancel row can appear after the base rows. ItemCount, GetTypeIndexOrUndefinedType and the
 * view-holder methods all read the same two visibility properties, so they agree on which extra
 * rows exist. The adapter keeps the last created modify/cancel holder so EnableActions can reach
 * it, and it restyles several base rows after binding them.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Droid.TeeTimeConfirmationView;
using CyleRa.Checkout.Model.Reservation;
using System;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Util;
using Android.Views.InputMethods;
using CyleRa.Checkout.Service.Model;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.CheckoutFlow
{

    public class CourseAppReservationHistoryDetailViewAdapter : CourseAppTeeTimeConfirmationViewAdapter
    {

        #region Constructors

        public CourseAppReservationHistoryDetailViewAdapter(Context context, IInviteToPlayFragmentProvider fragmentProvider)
            : base(context, fragmentProvider)
        {
            // The new view-type ids follow PartnerBookingType; if it were 9, modify/cancel would
            // be 10 and check-in instructions 11.
            ModifyCancelType = PartnerBookingType + 1;
            CheckInInstructionsType = ModifyCancelType + 1;
        }
        #endregion

        #region Protected properties

        protected int ModifyCancelType;
        protected int CheckInInstructionsType;
        /// <summary>
        /// This is true only when the pay/check-in button would show and every player is already
        /// checked in; it then adds two rows, the instructions and a separator.
        /// </summary>
        protected bool IsCheckInInstructionsVisible => ShouldShowPayCheckInBtn && AllPlayersAreCheckedIn;

        #region >>>>>>>>>EnableActions

        /// <summary>
        /// This is the most recently created modify/cancel holder, or null until one exists.
        /// </summary>
        private ReservationDetailModifyCancelViewHolder _modifyCancelViewHolder;
        private bool _enableActions;

        public bool EnableActions
        {
            get => _enableActions;
            set
            {
                _enableActions = value;
                // The value is applied at once to an existing holder; a holder created later gets
                // it when it is bound.
                _modifyCancelViewHolder?.EnableActions(_enableActions);
            }
        }

        #endregion

        /// <summary>
        /// This is true when there is a confirmation and either the tee time is still ahead in
        /// local time or the status is Reserved, whatever the time.
        /// </summary>
        protected bool IsModifyCancelVisible => Confirmation != null && (TeeTimeDateTime > DateTime.Now || Confirmation.Status == ReservationStatus.Reserved);
        #endregion

        protected override void OnBindInvoiceItem(LineItemViewHolder holder, int row)
        {
            // Tax rows get the history screen's Taxes label instead of the base label.
            if (InvoiceBill.IsTaxIndex(row))
                holder.Label = ReservationHistoryDetailResource.Taxes;
            else
                base.OnBindInvoiceItem(holder, row);
        }

        #region Item count
        public override int ItemCount
        {
            get
            {
                var result = base.ItemCount;
                // This must match GetTypeIndexOrUndefinedType. For example, 8 base rows with both
                // extras visible gives 8 + 1 + 2 = 11.
                if (IsModifyCancelVisible)
                    result++;
                if (IsCheckInInstructionsVisible)
                    result += 2;
                return result;
            }
        }

        protected override Tuple<int, int> GetTypeIndexOrUndefinedType(int position)
        {
            if (IsCheckInInstructionsVisible)
            {
                if (position == 0)
                {
                    return new Tuple<int, int>(CheckInInstructionsType, position);
                }

                if (position == 1)
                {
                    return new Tuple<int, int>(SeparatorType, position);
                }

                // This shifts past the two leading rows so the base sees positions from zero; for
                // example, position 5 reaches the base as 3.
                position -= 2;
            }

            var result = base.GetTypeIndexOrUndefinedType(position);
            if (result.Item1 == UndefinedType)
            {
                // When the base has no row for the position, its second item is taken as the index
                // past the base rows, and index zero becomes the modify/cancel row.
                position = result.Item2;
                if (IsModifyCancelVisible)
                {
                    if (position == 0)
                    {
                        return new Tuple<int, int>(ModifyCancelType, position);
                    }
                }
            }

            return result;
        }

        #endregion Item count

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = GetViewHolder(parent, viewType);
            // Modify/cancel holders have their user-action events routed to OnKeyActionEvent and
            // are remembered for EnableActions. All other types are created by the base.
            if (holder is ReservationDetailModifyCancelViewHolder)
            {
                // Attach listeners
                var modifyCanceltHolder = holder as ReservationDetailModifyCancelViewHolder;
                modifyCanceltHolder.OnUserActionEvent += OnKeyActionEvent;
                _modifyCancelViewHolder = modifyCanceltHolder;
                return modifyCanceltHolder;
            }

            return base.OnCreateViewHolder(parent, viewType);
        }

        /// <summary>
        /// Holders for the two added view types are built from their own layouts; every other type
        /// is left to the base.
        /// </summary>
        protected override RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            // Handle the modify/cancel view
            if (viewType == ModifyCancelType)
            {
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_reservation_detail_modify_cancel_button, parent, false);
                return new ReservationDetailModifyCancelViewHolder(view);
            }
            if (viewType == CheckInInstructionsType)
            {
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.reservation_check_in_instructions_layout, parent, false);
                return new CheckInInstructionsViewHolder(view);
            }

            return base.GetViewHolder(parent, viewType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var typeIndex = GetTypeIndex(position);
            var type = typeIndex.Item1;

            if (type == ModifyCancelType)
            {
                ReservationDetailUiUtil.SetCancelModifyView(holder as ReservationDetailModifyCancelViewHolder, Confirmation);
                // The stored state is applied again because EnableActions may have been set before
                // this holder existed.
                _modifyCancelViewHolder.EnableActions(EnableActions);
            }
            else
            {
                base.OnBindViewHolder(holder, position);
            }

            // Styling runs after binding, so these styles override whatever the bind set on the
            // same views.
            if (type == ConfirmationType)
            {
                TextViewStyles.SetPrimaryStyleNoButtons(holder.ItemView.FindViewById<TextView>(Resource.Id.txt_upper_reservation_number));
            }
            else if (type == FacilityInfoType)
            {
                TextViewStyles.SetPrimaryStyleWithoutBackground(holder.ItemView.FindViewById<TextView>(Resource.Id.txt_facility_name_reservation));
                RatingStyles.SetPrimaryStyle(holder.ItemView.FindViewById<RatingBar>(Resource.Id.rating_facility_name_reservation));
                TextViewStyles.SetPrimaryStyleWithoutBackground(holder.ItemView.FindViewById<TextView>(Resource.Id.btn_manage_confirmation));
            }
            else if (type == PolicyType)
            {
                TextViewStyles.SetPrimaryStyleNoButtons((TextView)holder.ItemView);
            }
            else if (type == PayCheckInBtnType && holder is PayCheckInViewHolder viewHolder)
            {
                viewHolder.SetUI(ShowPayCheckIn ,
                                PayCheckInBtnLabel, 
                                AllPlayersAreCheckedIn,
                                DroidColors.ControlNormalSecondary);
            }
            else if (type == ModifyCancelType)
            {
                // Modify/cancel rows were bound in the first branch above; this step only styles
                // their button.
                ButtonStyles.SetPrimaryStyle(holder.ItemView.FindViewById<Button>(Resource.Id.btnModifyOrCancel));
            }
            else if (type == CheckInInstructionsType && holder is CheckInInstructionsViewHolder checkInHolder)
            {
                // The instructions text colour is overridden with the brand primary colour after
                // filling.
                checkInHolder.SetUi(CheckInInstructions);
                checkInHolder.InstructionsTextView.SetTextColor(DroidColors.BrandPrimary);
            }
        }

        #region ACTIONS

        /// <summary>
        /// Reports a write-review tap as the WriteCourseReview checkout action.
        /// </summary>
        private void WriteCourseReviewClicked() => TriggerKeyAction(CheckoutActionKey.WriteCourseReview);
        #endregion
    }
}

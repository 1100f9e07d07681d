/*
 * Builds the membership checkout list: a product info row, a payment section header, a row for
 * managing the payment method and, when a CVV is required, a CVV input row. ItemCount and
 * GetTypeIndex walk the same fixed order, so each position maps to a view type plus an index
 * within its section, and GetViewHolder creates the matching holder. The selected payment option
 * comes from the MembershipCheckoutViewModel passed to the constructor. Other flags and invoice
 * data are set from outside through properties and public delegate fields, and many members are
 * virtual so a subclass can change counts, headers or holders.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using System;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Checkout;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Android.Widget;
using AndroidX.AppCompat.App;
using CyleRa.Business.Resources;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Checkout.Service.Model;
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Droid.OnlineStore.ViewHolders;
using CyleRa.Checkout.VIP;
using CyleRa.Checkout.Model.RedeemPromoCodes;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Model;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Droid.OnlineStore.Adapters
{
    public class MembershipCheckoutViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Added to each ISingleActionView holder in OnCreateViewHolder, and the holder keeps the
        /// delegate this field holds at that moment.
        /// </summary>
        public EventHandler<StringEventArgs> OnKeyActionEvent;
        public EventHandler<StringEventArgs> OnRemovePromoCodeEvent;
        public EventHandler<BoolEventArgs> OnPurchaseVipChangeEvent;
        public Action<EstimatedSavings> OnEstimatedSavingsClickAction;
        public EventHandler OnSplitPaymentChangeEvent;
        public EventHandler OnSplitPaymentOverlayEvent;
        public EventHandler ShowDelayedPaymentDetailsEvent;
        public EventHandler ShowPrepaidRequiredDetailsEvent;
        public EventHandler<int> ShowBayReservationDetailsEvent;
        public EventHandler<bool> BrandsTapped;
        public EventHandler<List<CharitableDonation>> OnDonationChangeEvent;

        protected readonly LayoutInflater layoutInflater;
        protected readonly ViewAnimationManager _animationManager = new ViewAnimationManager();

        private SwitchCompat _voxElectionSwitch;
        private SwitchCompat _optinElectionSwitch;
        private SwitchCompat _splitPaymentSwitch;
        private TextView _splitPaymentOverlayAction;
        /// <summary>
        /// Built once in the constructor, so the same delegate instance can be added to and removed
        /// from a switch.
        /// </summary>
        private readonly EventHandler<Android.Widget.CompoundButton.CheckedChangeEventArgs> SplitPaymentChangedListener;
        /// <summary>
        /// Backing field for IsPurchasing, and PostEnableNotPurchasing reads it when the posted
        /// action runs rather than when it is queued.
        /// </summary>
        private bool _isPurchasing;

        public CheckoutEligiblePromoCodesCardView checkoutEligiblePromoCodesCardView;
        public Action ShowCvvInfoAction;
        /// <summary>
        /// Set in OnBindViewHolder to the most recently bound CVV holder, and CvvNumber reads from
        /// it.
        /// </summary>
        public CvvInputViewHolder cvvViewHolder;
        protected Context context;
        private readonly MembershipCheckoutViewModel viewModel;
        private bool IsVipShowing;
        private bool IsVipHeaderShowing;

        public SwitchCompat PurchaseVipSwitch { get; protected set; }
        public VipProductType ProductType { get; set; }
        public VipProduct Product { get; set; }

        public decimal? ProductPrice { get; set; }

        /// <summary>
        /// Starts at -1 and is set by ItemCount and GetTypeIndex when a CVV row is counted. With
        /// the current row order that position is 3.
        /// </summary>
        public int CvvPosition { get; set; } = -1;

        public MembershipCheckoutViewAdapter(Context context, MembershipCheckoutViewModel viewModel)
        {
            // A null view model throws at once, because SelectedPaymentOption and the product info
            // binding read it.
            this.viewModel = viewModel ?? throw new ArgumentNullException();
            this.context = context;
            layoutInflater = LayoutInflater.From(context);

            // The lambda reads OnSplitPaymentChangeEvent each time it fires, so handlers attached
            // after construction still receive the event.
            SplitPaymentChangedListener = (object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e) =>
            {
                OnSplitPaymentChangeEvent?.Invoke(sender, e);
            };
        }

        #region state and save state

        /// <summary>
        /// Both state hooks have empty bodies, so the base adapter restores and saves nothing, and
        /// subclasses can override them.
        /// </summary>
        public virtual void RestoreInstanceState(Bundle state, bool isPurchasingVip)
        {
            if (state is not null)
            {
            }
        }

        public virtual void SaveInstanceState(Bundle state)
        {
        }

        #endregion state and save state

        #region Items to show in adapter

        /// <summary>
        /// Static initializers run in declaration order and each takes the counter's value before
        /// the increment, so ProductInfo is 0, ManagePaymentType 1, CvvInputType 2 and
        /// PaymentHeaderType 3.
        /// </summary>
        protected static int typeCount = 0;

        protected static int ProductInfo = typeCount++;
        protected static int ManagePaymentType = typeCount++;
        protected static int CvvInputType = typeCount++;
        protected static int PaymentHeaderType = typeCount++;
        protected static string PurchaseVipStateKey = "PurchaseVipStateKey";
        protected static string VoxElectionStateKey = "VoxElectionStateKey";
        protected static string OptinelectionStateKey = "OptinElectionStateKey";

        public Checkout.Service.Model.FacilitySummary FacilitySummary { get; set; }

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
        /// The status of AssemblyConig.TeeTimeCheckoutFlowResource.IsCvvRequired determines if adapter shows CVV row
        /// </summary>
        public bool IsCvvRequired
        {
            get
            {
                // Both the app-wide flag and the selected card must demand a CVV. Any other
                // payment option type, or a null option, gives false.
                if (TeeTimeCheckoutFlowResource.IsCvvRequired
                    && SelectedPaymentOption is CreditCardPaymentOption creditCardPaymentOption)
                {
                    return creditCardPaymentOption.IsCvvRequired;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no CVV row has been bound yet.
        /// </summary>
        public string CvvNumber => cvvViewHolder?.Cvv ?? "";

        public Android.Views.View InviteToPayView { get; set; }

        protected bool ShowInviteToPay => (InviteToPayView is not null);

        public bool IsAccountCreditApplicable { get; set; }

        public bool IsGiftCardApplicable { get; set; }

        public bool IsUsBasedAccount { get; set; }

        public bool IsOptinConfigEnabled { get; set; }

        public PaymentOptionBase SelectedPaymentOption => viewModel.PaymentOption;

        #endregion Items to show in adapter

        #region Actions on items

        protected bool ShowPrepaidRequirement => InvoiceBill?.ShowPrepaidRequired ?? false;

        protected bool ShowSchedulePayment => InvoiceBill?.ShowScheduledPaymentItem ?? false;

        /// <summary>
        /// With the base InvoiceLineItemCount of 0 this is -1.
        /// </summary>
        protected int LastInvoiceSectionRowIndex => InvoiceLineItemCount - 1;

        /// <summary>
        /// When shown, the prepaid row takes the last slot and pushes the scheduled payment row up
        /// by one. With 5 invoice lines the scheduled payment row is 3 when prepaid applies and 4
        /// otherwise.
        /// </summary>
        protected int ShowSchedulePaymentRowIndex => ShowPrepaidRequirement ? LastInvoiceSectionRowIndex - 1 : LastInvoiceSectionRowIndex;

        /// <summary>
        /// Some actions are tied to transaction status--disable each on purchase status.
        /// </summary>
        public bool IsPurchasing
        {
            protected get => _isPurchasing;
            set
            {
                // The flag is stored first, because each posted action reads _isPurchasing when it
                // runs.
                _isPurchasing = value;

                /// Boolean items are mutable based on purchase status
                PostEnableNotPurchasing(PurchaseVipSwitch);
                PostEnableNotPurchasing(_voxElectionSwitch);
                PostEnableNotPurchasing(_optinElectionSwitch);
            }
        }

        protected virtual decimal AccountCreditApplied
        {
            get
            {
                // Zero unless account credit is applicable and an invoice bill is present to
                // supply a value.
                return IsAccountCreditApplicable ? InvoiceBill?.AccountCreditApplied ?? decimal.Zero : decimal.Zero;
            }
        }

        protected virtual int InvoiceLineItemCount => 0;

        protected void PostEnableNotPurchasing(View view)
        {
            if (view is not null)
            {
                // Post queues the change on the view's message queue, so Enabled is set on the UI
                // thread. A null view is skipped.
                view.Post(() => view.Enabled = !_isPurchasing);
            }
        }

        protected virtual int PaymentActionCount
        {
            get
            {
                // The base class counts one payment action, changing the payment method, so this
                // returns 1.
                var count = 0;
                count++; // change payment

                return count;
            }
        }

        #endregion Actions on items

        #region RecyclerView.Adapter methods

        protected virtual bool IsHeaderViewType(int viewType)
        {
            return viewType == PaymentHeaderType;
        }

        protected virtual string GetHeaderSectionText(int viewType)
        {
            string headerText = string.Empty;
            // Uppercased with the invariant culture, so the header text does not depend on the
            // device locale, and non-header types get an empty string.
            if (viewType == PaymentHeaderType)
                headerText = TeeTimeCheckoutFlowResource.Payment.ToUpperInvariant();
            return headerText;
        }



        public override int ItemCount
        {
            get
            {
                var count = 0;

                count++; // product info

                count++; // payment header
                count++; // manage payment

                if (IsCvvRequired)
                {
                    // Sets CvvPosition as a side effect: the CVV row follows the three fixed rows,
                    // so it lands at position 3.
                    CvvPosition = count;
                    count++;
                }

                return count;
            }
        }

        public bool IsUserOptedIn { get; set; }

        public override int GetItemViewType(int position) => GetTypeIndex(position).Item1;

        protected virtual Tuple<int, int> GetTypeIndex(int position)
        {
            // Kept because position is decremented once per section, while CvvPosition needs the
            // adapter position.
            var originalPosition = position;

            // product info
            if (position == 0)
            {
                return new Tuple<int, int>(ProductInfo, position);
            }

            // Each section uses up positions in turn. For position 3, three decrements leave 0 at
            // the CVV check, which returns index 0 within that section.
            position--;
            if (position == 0)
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
                    CvvPosition = originalPosition;
                    return new Tuple<int, int>(CvvInputType, position);
                }

                position--;
            }

            // Reached for any position past the last row, for example position 3 when no CVV is
            // required, so the order here has to match ItemCount.
            throw new Exception("Code changes here must be consistent with ItemCount");
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var vh = GetViewHolder(parent, viewType);
            if (vh is ISingleActionView)
            {
                var buttonHolder = vh as ISingleActionView;
                // += adds the delegate that OnKeyActionEvent holds now, so handlers assigned to
                // the field later do not reach holders that already exist.
                buttonHolder.OnPress += OnKeyActionEvent;
            }

            return vh;
        }

        protected virtual RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (IsHeaderViewType(viewType))
            {
                var view = InflateView<TextView>(Resource.Layout.profile_header_section, parent);
                return new SingleViewHolder<TextView>(view);
            }

            if (viewType == ProductInfo)
            {
                var view = InflateView(Resource.Layout.view_membership_checkout_product_info, parent);
                return new MembershipCheckoutProductInfoViewHolder(view);
            }

            if (viewType == ManagePaymentType)
            {
                var view = InflateView(Resource.Layout.payment_method, parent);
                return new PaymentMethodViewHolder(view);
            }

            if (viewType == CvvInputType)
            {
                var view = InflateView(Resource.Layout.cvv_payment_input, parent);
                return new CvvInputViewHolder(view);
            }

            throw new Exception("Code changes here must be consistenty with GetItemViewType");
        }
        protected Android.Views.View InflateView(int layoutResId, ViewGroup parent) => InflateView<View>(layoutResId, parent);
        protected V InflateView<V>(int layoutResId, ViewGroup parent) where V : View
        {
            // attachToRoot is false because RecyclerView attaches rows itself, and parent only
            // supplies the layout params. The as cast yields null if the root view is not a V.
            return layoutInflater.Inflate(layoutResId, parent, false) as V;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Item2 is the index within the section, but every section here spans one row, so it
            // is 0 and not read below.
            var index = GetTypeIndex(position);
            var viewType = index.Item1;
            var index2 = index.Item2;

            if (IsHeaderViewType(viewType))
            {
                (holder as SingleViewHolder<TextView>).View.Text = GetHeaderSectionText(viewType);
            }
            else if (viewType == ProductInfo)
            {
                var vh = holder as MembershipCheckoutProductInfoViewHolder;
                vh.SetUi(viewModel);
            }
            else if (viewType == ManagePaymentType)
            {
                var vh = holder as IPaymentMethodView;
                CheckoutUiUtil.BindManagePaymentUi(vh, SelectedPaymentOption, true);
            }
            else if (viewType == CvvInputType && holder is CvvInputViewHolder cvc)
            {
                var cvvPaymentInput = new CvvInputItem()
                {
                    LabelText = PaymentManagerResource.CvvLabel,
                    HelperText = PaymentManagerResource.CvvHelperText,
                    ShowInfo = ShowCvvInfoAction
                };

                cvc.SetUi(cvvPaymentInput);
                // Keeps this holder so CvvNumber reads what the user types into it.
                cvvViewHolder = cvc;
            }
        }

        protected virtual void ShowDialog(string title, string message)
        {
            // Shows the dialog at once with only a title and a message, using the adapter's
            // context.
            var builder = new Android.App.AlertDialog.Builder(context)
                            .SetTitle(title)
                            .SetMessage(message);
            builder.Show();
        }

        public Dictionary<int, CharityConfig> Donations { get; set; }
        public bool IsCharityAutoApplied { get; set; }
        public Action<int, bool> UpdateCharityOptInAction { get; set; }

        /// <summary>
        /// Fades the row from transparent to opaque. The as cast passes null when the view is not a
        /// TeeTimeRateViewHolder.
        /// </summary>
        protected virtual void AnimateRateTags(IRateNameTagView view)
            => _animationManager.AnimateAlpha(view as TeeTimeRateViewHolder, 0, 1);

        #endregion RecyclerView.Adapter methods
    }
}

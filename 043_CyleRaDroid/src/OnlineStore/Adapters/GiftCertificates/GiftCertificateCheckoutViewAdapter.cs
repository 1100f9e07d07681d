/*
 * Feeds the gift-certificate checkout screen's RecyclerView with up to five rows: facility
 * details, a payment section header, the selected payment method, an optional CVV entry and the
 * invoice. The constructor calls SetupViewTypes, which numbers the row kinds 0 to 4 in display
 * order. GetItemViewType maps a list position to one of those numbers and skips the CVV number
 * when the current payment option does not need it. OnCreateViewHolder and OnBindViewHolder then
 * switch on the result. The CVV and payment holders are kept in fields so the host can read the
 * typed CVV and receive key presses from the payment row.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Checkout;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.OnlineStore.ViewHolders.GiftCertificates;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Mobile.Services.Common.EventArguments;
using PaymentMethodViewHolderV2 = CyleRa.Checkout.Droid.ViewHolders.PaymentMethodViewHolderV2;

namespace CyleRa.Droid.OnlineStore.Adapters.GiftCertificates
{
    public class GiftCertificateCheckoutViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Height given to the payment section header row in OnBindViewHolder;
        /// LayoutParameters.Height is in pixels, so this is 40 px and is not density-scaled.
        /// </summary>
        private const int NoTitleHeaderHeight = 40;
        
        /// <summary>
        /// Subscribed to the payment row's OnPress when that row is created, and only the delegate
        /// held here at that moment is added, so it has to be assigned before the list first
        /// creates the payment row.
        /// </summary>
        public EventHandler<StringEventArgs> OnKeyActionEvent;
        public Action ShowCvvInfoAction;
        /// <summary>
        /// Set by OnBindViewHolder each time the CVV row is bound and null until then, which
        /// CvvNumber turns into an empty string.
        /// </summary>
        public CvvInputViewHolder CvvViewHolder;

        /// <summary>
        /// These numbers are static, so every instance of this adapter and of any subclass shares
        /// them, and the last constructor to run decides their values.
        /// </summary>
        protected static int FacilityInfoType, PaymentHeaderType, CvvInputType, ManagePaymentType, InvoiceType;

        private readonly LayoutInflater layoutInflater;
        private readonly GiftCertificateCheckoutViewModel _viewModel;

        private PaymentMethodViewHolderV2 _paymentHolder;

        #region Properties
        public CyleRa.Checkout.Model.PayOption.PaymentOptionBase SelectedPaymentOption => _viewModel.PaymentOption;

        /// <summary>
        /// Re-evaluated on every read, so ItemCount and GetItemViewType follow the view model's
        /// current payment option; it is true only when the global flag is set, the option is a
        /// credit card, and that card's own flag is set.
        /// </summary>
        public bool IsCvvRequired => TeeTimeCheckoutFlowResource.IsCvvRequired && SelectedPaymentOption is CyleRa.Checkout.Model.PayOption.CreditCardPaymentOption creditCardPaymentOption &&
                                     creditCardPaymentOption.IsCvvRequired;
        /// <summary>
        /// Equals the CVV row's list position (3 with the default numbering) because every row
        /// before it is always shown.
        /// </summary>
        public int CvvPosition => CvvInputType;
        public string CvvNumber => CvvViewHolder?.Cvv ?? "";
        
        #endregion

        #region Constructor

        public GiftCertificateCheckoutViewAdapter(Context context, GiftCertificateCheckoutViewModel viewModel)
        {
            layoutInflater = LayoutInflater.From(context);
            _viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
            SetupViewTypes();
        }

        #endregion

        #region OverridenMethods

        public override int ItemCount
        {
            get
            {
                // Always show: Facility info, Payment title, Payment option, Invoice
                var items = 4;
                // Add CVV input, when required
                if (IsCvvRequired) items++;
                return items;
            }
        }

        /// <summary>
        /// Chooses the binding by holder class rather than by position; the position argument is
        /// not used.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            switch (holder)
            {
                case FacilityInfoReviewsViewHolder vh:

                    var data = new FacilitySummary
                    {
                        FacilityName = _viewModel.GiftCertificateInfo.CourseName,
                        AddressString = _viewModel.GiftCertificateInfo.FacilityAddress
                    };

                    // Review figures come from the checkout manager's facility data. A missing
                    // count shows as 0 and a missing average stays null.
                    data.ReviewAverage = _viewModel?.GiftCertificateCheckoutManager?.CheckoutData?.Facility?.ReviewAverage;
                    data.ReviewCount = _viewModel?.GiftCertificateCheckoutManager?.CheckoutData?.Facility?.ReviewCount ?? 0;
                    
                    ModuleUiUtil.SetCourseDetails(vh, data);

                    vh.ItemView.FindViewById<RatingBar>(Resource.Id.rating_bar).SetPrimaryStyle();
                    vh.ItemView.FindViewById<TextView>(Resource.Id.tv_course_name).SetPrimaryStyleWithoutBackground();
                    vh.ItemView.FindViewById<TextView>(Resource.Id.tv_course_address).SetPrimaryStyleWithoutBackground();
                    
                    break;

                case SingleViewHolder<TextView> vh:
                    vh.View.LayoutParameters.Height = NoTitleHeaderHeight;
                    break;

                case PaymentMethodViewHolderV2 vh:
                    
                    CheckoutUiUtil.BindManagePaymentUi(vh, SelectedPaymentOption);
                    vh.SectionTitle = TeeTimeCheckoutFlowResource.Payment;

                    break;

                case CvvInputViewHolder vh:

                    var item = new CyleRa.Checkout.Model.PayOption.CvvInputItem
                    {
                        LabelText = PaymentManagerResource.CvvLabel,
                        HelperText = PaymentManagerResource.CvvHelperText,
                        ShowInfo = ShowCvvInfoAction
                    };

                    vh.SetUi(item);

                    // Kept so that CvvNumber reads the value from the most recently bound CVV row.
                    CvvViewHolder = vh;
                    break;
                
                case GiftCertificateInvoiceViewHolder v:
                    v.FillData(_viewModel);
                    break;
                
            }
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            // Does not assume a payment holder was created. If the adapter is detached before the payment
            // row is created, _paymentHolder is still null here.
            if (_paymentHolder != null) _paymentHolder.OnPress -= OnKeyActionEvent;
            _paymentHolder = null;
            base.OnDetachedFromRecyclerView(recyclerView);
        }

        /// <summary>
        /// viewType is a number from SetupViewTypes, as returned by GetItemViewType. Each branch
        /// inflates its layout without attaching it, because RecyclerView attaches the view itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == FacilityInfoType)
            {
                var rootView = InflateView(Resource.Layout.onlinestore_checkout_gift_certificate_facility_details, parent);
                return new FacilityInfoReviewsViewHolder(rootView);
            }
            if (viewType == PaymentHeaderType)
            {
                var rootView = InflateView<TextView>(Resource.Layout.checkout_single_section_header, parent);
                return new SingleViewHolder<TextView>(rootView);
            }
            if (viewType == ManagePaymentType)
            {
                var rootView = InflateView(Resource.Layout.checkout_credit_card_info, parent);
                var viewHolder = new PaymentMethodViewHolderV2(rootView);
                viewHolder.ItemView.SetBackgroundColor(Color.White);
                _paymentHolder = viewHolder;
                // Only the latest payment holder is remembered, and OnDetachedFromRecyclerView
                // removes the handler from that one.
                _paymentHolder.OnPress += OnKeyActionEvent;
                return viewHolder;
            }

            if (viewType == CvvInputType)
            {
                var rootView = InflateView(Resource.Layout.checkout_credit_card_cvv_input_cell, parent);

                var viewHolder = new CvvInputViewHolder(rootView);
                viewHolder.ItemView.SetBackgroundColor(Color.White);
                return viewHolder;
            }

            if (viewType == InvoiceType)
            {
                var rootView = InflateView(Resource.Layout.onlinestore_checkout_gift_certificate_invoice, parent);
                return new GiftCertificateInvoiceViewHolder(rootView);
            }

            // Any viewType that SetupViewTypes did not produce ends here with an exception.
            throw new Exception("Code changes here must be consistenty with SetupViewTypes");
        }

        /// <summary>
        /// With the default numbering (facility 0, header 1, payment 2, CVV 3, invoice 4),
        /// positions equal types when CVV is required. When it is not, ItemCount is 4 and position
        /// 3 is shifted to type 4, so the invoice directly follows the payment row.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var type = position;
            if (!IsCvvRequired && position >= CvvInputType) {
                type++;
            }
            
            return type;
        }
        
        #endregion

        #region ProtectedMethods

        /// <summary>
        /// Assigns consecutive numbers in display order. GetItemViewType depends on this order
        /// because it assumes the CVV type equals the CVV row's position and that only later rows
        /// shift.
        /// </summary>
        protected virtual void SetupViewTypes()
        {
            var pos = 0;
            FacilityInfoType = pos++;
            PaymentHeaderType = pos++;
            ManagePaymentType = pos++;
            CvvInputType = pos++;
            InvoiceType = pos++;
        }

        protected View InflateView(int layoutResId, ViewGroup parent) => InflateView<View>(layoutResId, parent);

        /// <summary>
        /// With attachToRoot false, the parent only supplies layout parameters. The as-cast yields
        /// null if the layout root is not a V.
        /// </summary>
        protected V InflateView<V>(int layoutResId, ViewGroup parent) where V : View
        {
            return layoutInflater.Inflate(layoutResId, parent, false) as V;
        }
        #endregion
    }
}

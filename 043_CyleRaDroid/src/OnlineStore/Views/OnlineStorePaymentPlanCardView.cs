/*
 * A card showing one payment plan: its price, payment frequency, name and initiation fee. Only the
 * constructor that takes a PaymentPlanViewModel inflates the layout and calls Initialize.
 * Initialize fills the texts and then styles the card as selected or unselected from the view
 * model's IsSelected. ViewSelected, ViewUnselected and SetWhiteStyle write IsSelected back to the
 * view model as well as restyling, so the card and the view model stay in step. The attribute
 * constructors leave the view empty, so Initialize must be called after PaymentPlanViewModel is
 * set.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Card;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Details;
using CyleRa.Business.Resources;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.OnlineStore.Views
{
    public class OnlineStorePaymentPlanCardView : RelativeLayout
    {
        private RelativeLayout _layout;
        private MaterialCardView _cardView;
        private TextView _priceTextView;
        private TextView _paymentFrequencyTextView;
        private TextView _nameTextView;
        private TextView _feeTextView;
        private TextView _feePriceTextView;
 

        /// <summary>
        /// Shared with the caller. The selection methods change IsSelected on this object.
        /// </summary>
        public PaymentPlanViewModel PaymentPlanViewModel { get; set; }

        public OnlineStorePaymentPlanCardView(Context context, PaymentPlanViewModel paymentPlan) : base(context)
        {
            PaymentPlanViewModel = paymentPlan;
            Initialize(context);
        }

        /// <summary>
        /// No layout is inflated and no view model is set here; both must follow before the card
        /// can be used.
        /// </summary>
        public OnlineStorePaymentPlanCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public OnlineStorePaymentPlanCardView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {

        }

        public void Initialize(Context context)
        {
            // The layout is inflated into this view, so the FindViewById calls below search its
            // children.
            Inflate(context, Resource.Layout.online_store_payment_plan_card_view, this);
            _layout = FindViewById<RelativeLayout>(Resource.Id.layout);
            _cardView = FindViewById<MaterialCardView>(Resource.Id.cardView);
            _priceTextView = FindViewById<TextView>(Resource.Id.priceTextView);
            _paymentFrequencyTextView = FindViewById<TextView>(Resource.Id.paymentFrequencyTextView);
            _nameTextView = FindViewById<TextView>(Resource.Id.nameTextView);
            _feeTextView = FindViewById<TextView>(Resource.Id.feeTextView);
            _feePriceTextView = FindViewById<TextView>(Resource.Id.feePriceTextView);
           
            // Texts are set before styling, and the style depends only on IsSelected.
            SetData();
            if (PaymentPlanViewModel.IsSelected)
            {
                ViewSelected();
            }
            else
            {
                ViewUnselected();
            }
        }

        /// <summary>
        /// Same as ViewSelected except that the fee texts are white, not gray.
        /// </summary>
        public virtual void SetWhiteStyle()
        {
            PaymentPlanViewModel.IsSelected = true;
            _layout.SetBackgroundColor(DroidColors.BrandPrimary);
            TextViewStyles.SetWhiteStyle(_priceTextView);
            TextViewStyles.SetWhiteStyle(_paymentFrequencyTextView);
            TextViewStyles.SetWhiteStyle(_nameTextView);
            TextViewStyles.SetWhiteStyle(_feeTextView);
            TextViewStyles.SetWhiteStyle(_feePriceTextView);
        }

        public virtual void ViewSelected()
        {
            PaymentPlanViewModel.IsSelected = true;
            _layout.SetBackgroundColor(DroidColors.BrandPrimary);
            TextViewStyles.SetWhiteStyle(_priceTextView);
            TextViewStyles.SetWhiteStyle(_paymentFrequencyTextView);
            TextViewStyles.SetWhiteStyle(_nameTextView);
            TextViewStyles.SetGrayStyle(_feeTextView);
            TextViewStyles.SetGrayStyle(_feePriceTextView);
        }

        public virtual void ViewUnselected()
        {
            // Clears the flag on the view model and goes back to a transparent background with
            // dark and gray text.
            PaymentPlanViewModel.IsSelected = false;
            _layout.SetBackgroundColor(Color.Transparent);
            TextViewStyles.SetPrimaryStyleWithoutBackground(_priceTextView);
            TextViewStyles.SetDarkStyle(_paymentFrequencyTextView);
            TextViewStyles.SetDarkGrayStyle(_nameTextView);
            TextViewStyles.SetGrayStyle(_feeTextView);
            TextViewStyles.SetGrayStyle(_feePriceTextView);
        }

        private void SetData()
        {
            // Every text comes from the view model except the fee title, which comes from a fixed
            // resource string.
            _priceTextView.Text = PaymentPlanViewModel.TagPriceText;
            _paymentFrequencyTextView.Text = PaymentPlanViewModel.PaymentFrequencyText;
            _nameTextView.Text = PaymentPlanViewModel.Name;
            _feeTextView.Text  = CourseAppsResources.OnlineStorePaymentPlanInitiationFeeTitle;
            _feePriceTextView.Text = PaymentPlanViewModel.InitiationFeeText;
        }
    }
}

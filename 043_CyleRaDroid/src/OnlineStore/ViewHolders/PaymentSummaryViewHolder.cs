/*
 * Fills the payment breakdown on the membership confirmation screen from a PaymentSummary. The
 * constructor only looks up title/value pairs for the recurring payment, initiation fee, subtotal,
 * taxes and total, plus a credit card line. SetUi copies every text from the data and then applies
 * styles.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.OnlineStore.ViewHolders
{
    public class PaymentSummaryViewHolder : RecyclerView.ViewHolder
    {
        public TextView PaymentTitleView { get; protected set; }
        public TextView PaymentAmountView { get; protected set; }
        public TextView InitiationFeeTitleView { get; protected set; }
        public TextView InitiationFeeValueView { get; protected set; }
        public TextView SubtotalTitleView { get; protected set; }
        public TextView SubtotalValueView { get; protected set; }
        public TextView TaxesTitleView { get; protected set; }
        public TextView TaxesValueView { get; protected set; }
        public TextView TotalTitleView { get; protected set; }
        public TextView TotalValueView { get; protected set; }
        
        /// <summary>
        /// A standalone line with no title view, filled from PaymentSummary.CreditCard.
        /// </summary>
        public TextView CreditCardView { get; protected set; }
        

        public PaymentSummaryViewHolder(View view) : base(view)
        {
            PaymentTitleView = view.FindViewById<TextView>(Resource.Id.paymentTitle);
            PaymentAmountView = view.FindViewById<TextView>(Resource.Id.paymentAmount);
            
            InitiationFeeTitleView = view.FindViewById<TextView>(Resource.Id.initiationFeeTitle);
            InitiationFeeValueView = view.FindViewById<TextView>(Resource.Id.initiationFeeValue);
            
            SubtotalTitleView = view.FindViewById<TextView>(Resource.Id.subtotalTitle);
            SubtotalValueView = view.FindViewById<TextView>(Resource.Id.subtotalValue);
            
            TaxesTitleView = view.FindViewById<TextView>(Resource.Id.taxesTitle);
            TaxesValueView = view.FindViewById<TextView>(Resource.Id.taxesValue);
            
            // The total row is looked up by the grand total ids, but SetUi fills it with the paid
            // header and paid amount.
            TotalTitleView = view.FindViewById<TextView>(Resource.Id.grandTotalTitle);
            TotalValueView = view.FindViewById<TextView>(Resource.Id.grandTotalValue);
            
            CreditCardView = view.FindViewById<TextView>(Resource.Id.creditCard);
        }

        /// <summary>
        /// data must be non-null, because its first property is read directly.
        /// </summary>
        public void SetUi(PaymentSummary data)
        {
            // The payment row pairs the frequency title with the tag price text; titles also come
            // from the data, so this method holds no fixed label text.
            PaymentTitleView.Text = data.PaymentFrequencyTitle;
            PaymentAmountView.Text = data.TagPriceText;
            InitiationFeeTitleView.Text = data.InitiationFeeHeader;
            InitiationFeeValueView.Text = data.InitiationFeeText;
            SubtotalTitleView.Text = data.SubtotalHeader;
            SubtotalValueView.Text = data.SubtotalText;
            TaxesTitleView.Text = data.TaxesHeader;
            TaxesValueView.Text = data.TaxesText;
            TotalTitleView.Text = data.PaidHeader;
            TotalValueView.Text = data.PaidText;
            CreditCardView.Text = data.CreditCard;

            // Styles are applied on every bind rather than once in the constructor; the total pair
            // uses SetPrimaryStyleNoButtons, which sets it apart from subtotal and taxes.
            TextViewStyles.SetDarkStyle(TaxesTitleView);
            TextViewStyles.SetDarkStyle(SubtotalTitleView);

            TextViewStyles.SetPrimaryStyleNoButtons(TotalTitleView);
            TextViewStyles.SetPrimaryStyleNoButtons(TotalValueView);
        }
    }
}

/*
 * Shows the invoice section of gift certificate checkout, with fixed localized labels beside
 * values taken from a GiftCertificateCheckoutViewModel. The constructor looks up every text view
 * in the row layout and styles the views once. FillData writes all labels and values and can be
 * called again on each bind, overwriting the earlier text.
 */
using Android.Graphics;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Checkout;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid;
using static CyleRa.Business.Resources.CourseAppsResources;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.OnlineStore.ViewHolders.GiftCertificates
{
    public class GiftCertificateInvoiceViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// The layout must contain every id looked up in the constructor; a missing container or
        /// styled view is null and SetStyles then fails on it.
        /// </summary>
        private readonly RelativeLayout _holderLayout;
        private readonly TextView _sectionTitleTextView;
        private readonly TextView _nameTextView;
        private readonly TextView _priceTextView;
        private readonly TextView _facilityNameTextView;
        private readonly TextView _deliveryDateHeaderTextView;
        private readonly TextView _recipientHeaderTextView;
        private readonly TextView _deliveryDateTextView;
        private readonly TextView _recipientTextView;
        private readonly TextView _messageTitleTextView;
        private readonly TextView _messageTextView;
        private readonly TextView _estimatedTaxesTitleTextView;
        private readonly TextView _estimatedTaxesTextView;
        private readonly TextView _grandTotalTitleTextView;
        private readonly TextView _grandTotalTextView;

        public GiftCertificateInvoiceViewHolder(View view) : base(view)
        {
            _holderLayout = view.FindViewById<RelativeLayout>(Resource.Id.invoiceContainer);
            _sectionTitleTextView = view.FindViewById<TextView>(Resource.Id.sectionTitleTextView);
            _nameTextView = view.FindViewById<TextView>(Resource.Id.nameTextView);
            _priceTextView = view.FindViewById<TextView>(Resource.Id.priceTextView);
            _facilityNameTextView = view.FindViewById<TextView>(Resource.Id.facilityNameTextView);
            _deliveryDateHeaderTextView = view.FindViewById<TextView>(Resource.Id.deliveryDateHeaderTextView);
            _recipientHeaderTextView = view.FindViewById<TextView>(Resource.Id.recipientHeaderTextView);
            _deliveryDateTextView = view.FindViewById<TextView>(Resource.Id.deliveryDateTextView);
            _recipientTextView = view.FindViewById<TextView>(Resource.Id.recipientTextView);
            _messageTitleTextView = view.FindViewById<TextView>(Resource.Id.messageTitleTextView);
            _messageTextView = view.FindViewById<TextView>(Resource.Id.messageTextView);
            _estimatedTaxesTitleTextView = view.FindViewById<TextView>(Resource.Id.estimatedTaxesTitleTextView);
            _estimatedTaxesTextView = view.FindViewById<TextView>(Resource.Id.estimatedTaxesTextView);
            _grandTotalTitleTextView = view.FindViewById<TextView>(Resource.Id.grandTotalTitleTextView);
            _grandTotalTextView = view.FindViewById<TextView>(Resource.Id.grandTotalTextView);
            // Styling happens here and not in FillData, so it stays in place across rebinds.
            SetStyles();
        }

        public void FillData(GiftCertificateCheckoutViewModel viewModel)
        {
            // Labels come from the statically imported resource strings and are rewritten on every
            // call, so one FillData call fully sets the holder.
            _sectionTitleTextView.Text = GiftCertificateCheckoutInvoiceHeader;
            _nameTextView.Text = GiftCertificateCheckoutGiftCertificateLabel;
            _deliveryDateHeaderTextView.Text = GiftCertificateCheckoutDeliveryDateLabel;
            _recipientHeaderTextView.Text = GiftCertificateCheckoutRecipientLabel;
            _messageTitleTextView.Text = GiftCertificateCheckoutMessageLabel;
            _estimatedTaxesTitleTextView.Text = GiftCertificateCheckoutTaxesLabel;
            _grandTotalTitleTextView.Text = GiftCertificateCheckoutTotalLabel;
            _facilityNameTextView.Text = viewModel.CourseName;
            // The subtotal text goes in the price field beside the gift certificate label, and the
            // course name fills the facility field.
            _priceTextView.Text = viewModel.SubtotalTextFormated;
            // The date prints as two-digit month, two-digit day and four-digit year; in a .NET
            // custom format '/' is the current culture's date separator, so the printed separator
            // follows the culture.
            _deliveryDateTextView.Text = viewModel.GiftCertificateInfo.PurchaseInfo.DeliveryDate.ToString("MM/dd/yyyy") ?? string.Empty;
            // Recipient and message are read through the nested purchase info, so
            // GiftCertificateInfo and PurchaseInfo must be non-null.
            _recipientTextView.Text = viewModel.GiftCertificateInfo.PurchaseInfo.RecipientName;
            _messageTextView.Text = viewModel.GiftCertificateInfo.PurchaseInfo.GiftMessage;
            _estimatedTaxesTextView.Text = viewModel.TaxesTextFormated;
            _grandTotalTextView.Text = viewModel.TotalTextFormated;
        }

        /// <summary>
        /// Only the white background, some value fields and the grand total pair are styled here;
        /// the other labels keep the look the layout gives them.
        /// </summary>
        private void SetStyles()
        {
            _holderLayout.SetBackgroundColor(Color.White);
            TextViewStyles.SetDarkGrayStyle(_facilityNameTextView);
            TextViewStyles.SetDarkStyle(_deliveryDateTextView);
            TextViewStyles.SetDarkStyle(_recipientTextView);
            TextViewStyles.SetDarkGrayStyle(_messageTextView);
            TextViewStyles.SetDarkStyle(_grandTotalTitleTextView);
            TextViewStyles.SetDarkStyle(_grandTotalTextView);
        }
    }
}

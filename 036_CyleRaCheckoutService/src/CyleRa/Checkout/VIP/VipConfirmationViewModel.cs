/*
 * Backs the screen shown after a VIP purchase. The constructor requires product information,
 * purchase detail and price, then builds the invoice line items from the purchase's invoice and
 * its first payment detail. The other properties read through PurchaseDetail with null fallbacks,
 * so the screen can still render partial data. The three action methods forward to ViewManager,
 * which is assigned separately and does nothing while it is null.
 */
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayDetail;
using Cylera.Mobile.Services.Common.Util;
using System;
using System.Linq;

namespace CyleRa.Checkout.VIP
{
    public class VipConfirmationViewModel
    {
        /// <summary>
        /// Settable after construction; while it is null, ShowTermsAndConditions, ShowFAQ and
        /// BookTeeTime do nothing.
        /// </summary>
        public IVipConfirmationViewManager ViewManager { get; set; }
        public ProductInformation ProductInformation
        {
            get;
            private set;
        }
        public PurchaseDetail PurchaseDetail
        {
            get;
            private set;
        }
        public ProductInvoice ProductInvoice => PurchaseDetail?.Invoice;
        public ProductSubscription ProductSubscription => PurchaseDetail?.CustomerSubscription;
        public CreditCardPaymentDetail PaymentDetail
        {
            get
            {
                // A null detail or null list makes the lifted comparison false, and only the first
                // of several payment details is ever used.
                if (PurchaseDetail?.PaymentDetails?.Count > 0)
                {
                    return PurchaseDetail.PaymentDetails.First();
                }

                return null;
            }
        }

        /// <summary>
        /// The aliases share underlying values, so ProductConfirmation equals ProductInfo, and a
        /// switch cannot list both as separate cases.
        /// </summary>
        public enum Section
        {
            ProductInfo,
            ProductPayment,
            AdditionalInfo,
            // Names the confirmation screen uses for the same sections.
            ProductConfirmation = ProductInfo,
            PaymentConfirmation = ProductPayment,
            MemberResources = AdditionalInfo
        }

        /// <summary>
        /// Shows VipResource's dash placeholder when the product name is missing.
        /// </summary>
        public string ProductName => ProductInformation?.ProductName ?? VipResource.EmptyValueConst;
        public string ProductInfo => ProductDescription ?? string.Empty;
        public ProductInformationPrice ProductInformationPrice
        {
            get;
            private set;
        }
        public string ProductDescription => ProductInformationPrice?.Description;
        /// <summary>
        /// Falls back to the current time when there is no purchase date, and converts it to UTC
        /// before formatting.
        /// </summary>
        public string PurchaseDate => (ProductSubscription?.PurchaseDate ?? DateTime.Now).ToUniversalTime().GetDateTimeString(DateTimeUtil.Style.FullDateTimeAbbrev);
        public int InvoiceItemCount => InvoiceItems?.Items?.Count ?? 0;

        /// <summary>
        /// This empty invoice is replaced in the constructor, so it is only seen during object
        /// initialization.
        /// </summary>
        public VipCheckoutInvoice InvoiceItems { get; private set; } = new VipCheckoutInvoice(null);

        public VipConfirmationViewModel(ProductInformation productInformation, PurchaseDetail purchaseDetail, ProductInformationPrice productInformationPrice)
        {
            ProductInformationPrice = productInformationPrice ?? throw new ArgumentNullException(nameof(productInformationPrice));
            ProductInformation = productInformation ?? throw new ArgumentNullException(nameof(productInformation));
            PurchaseDetail = purchaseDetail ?? throw new ArgumentNullException(nameof(purchaseDetail));
            // This must come after PurchaseDetail is assigned, because ProductInvoice and
            // PaymentDetail both read through it.
            InvoiceItems = new VipCheckoutInvoice(ProductInvoice, PaymentDetail);
        }

        public void ShowTermsAndConditions()
        {
            ViewManager?.ShowTermsAndConditions();
        }

        public void ShowFAQ()
        {
            ViewManager?.ShowFAQ();
        }

        public void BookTeeTime()
        {
            ViewManager?.ShowTeeTimeSearch();
        }
    }
}

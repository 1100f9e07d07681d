/*
 * Logs a stand-alone membership purchase to analytics once the confirmation screen has the
 * purchase details. ReportAnalytics builds the record through GetMembershipInfo, which combines
 * the product information with the invoice's first item and totals. ReportAnalytics swallows any
 * exception, so a failed report leaves the confirmation flow untouched.
 */
using System;
using System.Linq;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.VIP;

namespace CyleRa.Business.Membership
{
    public class MembershipConfirmationViewModel : VipConfirmationViewModel
    {
        public MembershipConfirmationViewModel(ProductInformation productInformation,
            PurchaseDetail purchaseDetail, ProductInformationPrice productInformationPrice)
            : base(productInformation, purchaseDetail, productInformationPrice)
        {
        }

        public virtual void ReportAnalytics()
        {
            try
            {
                var memberhipInfo = GetMembershipInfo();
                AppAnalytics.LogStandAloneMembershipPurchaseEvent(memberhipInfo);
            }
            catch (Exception)
            {
            }
        }

        protected virtual MembershipInfo GetMembershipInfo()
        {
            var purchaseDetail = PurchaseDetail;
            var productInvoice = purchaseDetail.Invoice;
            // Only the first invoice item supplies the pricing id. With no items this is null and
            // the next line throws; ReportAnalytics catches that, so no event is logged.
            var productInvoiceItem = productInvoice.Items.FirstOrDefault();
            var productId = ProductInformation.ProductId;
            var productPricingId = productInvoiceItem.ProductPricingId;
            var productTypeId = ProductInformation.ProductTypeId;
            // Price is the original price's TotalDue, with tax reported separately from
            // AdditionalTax.
            var priceValue = productInvoice.OriginalPrice.TotalDue;
            var description = ProductInformation.ProductName;
            var currencyCode = productInvoice.CurrencyCode;
            var taxValue = productInvoice.AdditionalTax;
            return new MembershipInfo
            {
                FromScreen = MembershipInfoScreen.StandAlone,
                ProductId = productId,
                ProductPriceId = productPricingId,
                ProductTypeId = productTypeId,
                PriceValue = priceValue,
                Description = description,
                CurrencyCode = currencyCode,
                TaxValue = taxValue
            };
        }
    }
}

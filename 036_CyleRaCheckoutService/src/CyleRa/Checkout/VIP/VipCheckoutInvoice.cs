using System.Collections.Generic;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// Decides at construction which invoice lines the buyer sees; the money strings are formatted
    /// on every read.
    /// </summary>
    public class VipCheckoutInvoice
    {
        public enum LineItemType
        {
            Subtotal,
            EstimatedTaxes,
            Discounts,
            PaymentMethod,
            TotalDue
        }

        public IList<LineItemType> Items { get; protected set; }
        public ProductInvoice ProductInvoice { get; protected set; }
        public CreditCardPaymentDetail PaymentDetail { get; protected set; }

        public string Subtotal
        {
            get
            {
                // A missing invoice or price formats as zero.
                var val = ProductInvoice?.OriginalPrice?.Subtotal ?? default(decimal);
                return FormatMoneyUtil.Format(ProductInvoice?.CurrencyCode, val);
            }
        }

        public string EstimatedTaxes
        {
            get
            {
                var val = ProductInvoice?.AdditionalTax ?? decimal.Zero;
                return FormatMoneyUtil.Format(ProductInvoice?.CurrencyCode, val);
            }
        }

        public string Discounts
        {
            get
            {
                var val = DiscountsValue;
                // Wrapped in parentheses so the amount reads as a deduction.
                return $"({FormatMoneyUtil.Format(ProductInvoice?.CurrencyCode, val)})";
            }
        }

        public string PaymentMethodDetails => PaymentDetail?.CreditCardType ?? VipResource.EmptyValueConst;

        public string TotalDue
        {
            get
            {
                var val = ProductInvoice?.TotalDue ?? decimal.Zero;
                return FormatMoneyUtil.Format(ProductInvoice?.CurrencyCode, val);
            }
        }

        public string TotalPaid => TotalDue;

        /// <summary>
        /// Original minus discounted subtotal, e.g. 50.00 - 40.00 = 10.00. A missing
        /// DiscountedPrice counts as 0, making the whole original subtotal the discount.
        /// </summary>
        protected decimal DiscountsValue
        {
            get
            {
                var originalPrice = ProductInvoice?.OriginalPrice?.Subtotal ?? default(decimal);
                var discounted = ProductInvoice?.DiscountedPrice?.Subtotal ?? default(decimal);
                return originalPrice - discounted;
            }
        }

        /// <summary>
        /// A zero or negative difference leaves the Discounts line out.
        /// </summary>
        protected bool HasDiscounts => DiscountsValue > decimal.Zero;

        protected bool HasPaymentDetails => PaymentDetail != null;

        public VipCheckoutInvoice(ProductInvoice productInvoice) : this(productInvoice, null) { }

        public VipCheckoutInvoice(ProductInvoice productInvoice, CreditCardPaymentDetail paymentDetail)
        {
            ProductInvoice = productInvoice;
            PaymentDetail = paymentDetail;

            // Must run after both assignments, since the optional lines depend on ProductInvoice
            // and PaymentDetail; Items is not rebuilt later.
            BuildLineItems();
        }

        private void BuildLineItems()
        {
            var items = new List<LineItemType>();

            items.Add(LineItemType.Subtotal);
            items.Add(LineItemType.EstimatedTaxes);

            if (HasDiscounts)
            {
                items.Add(LineItemType.Discounts);
            }

            if (HasPaymentDetails)
            {
                items.Add(LineItemType.PaymentMethod);
            }

            items.Add(LineItemType.TotalDue);

            Items = items;
        }
    }
}

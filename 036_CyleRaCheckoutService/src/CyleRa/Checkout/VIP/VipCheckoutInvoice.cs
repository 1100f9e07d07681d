using System;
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
            TotalDue,
            LoyaltyDiscounts,
            Credit,
            GiftCard,
            // Names the confirmation screen uses for the same lines.
            LoyaltyPoints = LoyaltyDiscounts,
            Payment = PaymentMethod,
            Credits = Credit,
            GiftCards = GiftCard,
            TotalPaid = TotalDue
        }

        public IList<LineItemType> Items { get; protected set; }
        public ProductInvoice ProductInvoice { get; protected set; }
        public CreditCardPaymentDetail PaymentDetail { get; protected set; }

        /// <summary>
        /// The payment record of the gift card share, when a purchase used one.
        /// </summary>
        public PaymentDetail GiftCardPaymentDetails { get; set; }

        /// <summary>
        /// Whether the screens offer a gift card for this purchase.
        /// </summary>
        public bool IsGiftCardTypeEnabled { get; set; }

        private bool isGiftCardApplied;
        private bool isUsingAppliedCredit;

        /// <summary>
        /// Set by the gift card screen; the line items follow it.
        /// </summary>
        public bool IsGiftCardApplied
        {
            get => isGiftCardApplied;
            set { isGiftCardApplied = value; BuildLineItems(); }
        }

        /// <summary>
        /// Set by the account credit screen; the line items follow it.
        /// </summary>
        public bool IsUsingAppliedCredit
        {
            get => isUsingAppliedCredit;
            set { isUsingAppliedCredit = value; BuildLineItems(); }
        }

        /// <summary>
        /// The account credit that can go towards this invoice.
        /// </summary>
        public decimal AppliedCreditAmount { get; set; }

        private decimal loyaltyDiscountsValue;

        /// <summary>
        /// The loyalty points discount taken off this invoice; the line items follow it.
        /// </summary>
        public decimal LoyaltyDiscountsValue
        {
            get => loyaltyDiscountsValue;
            set { loyaltyDiscountsValue = value; BuildLineItems(); }
        }

        public string AppliedCredit => $"({FormatMoneyUtil.Format(ProductInvoice?.CurrencyCode, AppliedCreditValue)})";

        public string LoyaltyDiscounts => $"({FormatMoneyUtil.Format(ProductInvoice?.CurrencyCode, LoyaltyDiscountsValue)})";

        protected decimal AppliedCreditValue => IsUsingAppliedCredit ? AppliedCreditAmount : decimal.Zero;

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

        /// <summary>
        /// The invoice total less the applied credit, loyalty discount and the gift card amount
        /// given, never below zero.
        /// </summary>
        public string TotalDue(decimal giftCardAmount = 0)
        {
            var val = ProductInvoice?.TotalDue ?? decimal.Zero;
            val = Math.Max(decimal.Zero, val - AppliedCreditValue - LoyaltyDiscountsValue - giftCardAmount);
            return FormatMoneyUtil.Format(ProductInvoice?.CurrencyCode, val);
        }

        public string TotalPaid => TotalDue();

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
            // and PaymentDetail; only the gift card and credit flags rebuild Items later.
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

            if (LoyaltyDiscountsValue > decimal.Zero)
            {
                items.Add(LineItemType.LoyaltyDiscounts);
            }

            if (AppliedCreditValue > decimal.Zero)
            {
                items.Add(LineItemType.Credit);
            }

            if (IsGiftCardApplied)
            {
                items.Add(LineItemType.GiftCard);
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

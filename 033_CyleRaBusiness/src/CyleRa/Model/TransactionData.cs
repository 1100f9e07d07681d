/*
 * Holds one purchase and its line items in read-only fields, together with the string keys that
 * name e-commerce analytics fields. Amounts arrive as decimal and are stored as double.
 * Affiliation is the same for every transaction. TransactionKeys groups the names into actions,
 * action-field and transaction fields, product fields, and product category values.
 */
using System.Collections.Generic;

namespace CyleRa.Model
{
    public class TransactionData
    {
        public readonly string Affiliation = "CyleRa";
        public readonly string Id;
        public readonly double DueOnline;
        public readonly double SalesTaxTotal;
        public readonly string CurrencyCode;
        /// <summary>
        /// The caller's list is kept as given, so the caller's later changes to it show through
        /// here.
        /// </summary>
        public readonly IList<TransactionItem> Items;

        public TransactionData(string id, decimal dueOnline, decimal salesTaxTotal, string currencyCode,
            IList<TransactionItem> items)
        {
            Id = id;
            // The cast to double can round amounts that a decimal holds exactly.
            DueOnline = (double)dueOnline;
            SalesTaxTotal = (double)salesTaxTotal;
            CurrencyCode = currencyCode;
            Items = items;
        }
    }

    public class TransactionItem
    {
        public readonly string Name;
        public readonly string Id;
        public readonly double Price;
        public readonly string CurrencyCode;
        public readonly string Category;
        public readonly int Quantity;

        /// <summary>
        /// Quantity defaults to 1 and is not checked, so zero or negative values are kept as given.
        /// </summary>
        public TransactionItem(string name, string id, decimal price, string currencyCode, string category = null,
            int quantity = 1)
        {
            Name = name;
            Id = id;
            Price = (double)price;
            CurrencyCode = currencyCode;
            // A missing category becomes an empty string, so Category is never null.
            Category = category ?? string.Empty;
            Quantity = quantity;
        }
    }

    public static class TransactionKeys
    {
        public static readonly string Ecommerce = "ecommerce";
        public static readonly string Detail = "detail";
        public static readonly string Add = "add";
        public static readonly string Remove = "remove";
        public static readonly string Checkout = "checkout";
        public static readonly string Purchase = "purchase";

        public static readonly string ActionField = "actionField";
        public static readonly string Products = "products";

        public static readonly string TransactionStep = "step";
        public static readonly string TransactionId = "id";
        public static readonly string TransactionAffiliation = "affiliation";
        public static readonly string TransactionRevenue = "revenue";
        public static readonly string TransactionTax = "tax";
        public static readonly string TransactionShipping = "shipping";
        /// <summary>
        /// Has the same value as Products, so either name yields the key "products".
        /// </summary>
        public static readonly string TransactionProducts = "products";
        public static readonly string TransactionCurrencyCode = "currencyCode";

        public static readonly string ProductName = "name";
        public static readonly string ProductId = "id";
        public static readonly string ProductPrice = "price";
        public static readonly string ProductBrand = "brand";
        public static readonly string ProductCategory = "category";
        public static readonly string ProductVariant = "variant";
        public static readonly string ProductQuantity = "quantity";
        public static readonly string ProductCurrencyCode = "currencyCode";

        /// <summary>
        /// Values for the product category field, not key names.
        /// </summary>
        public static readonly string ProductCategoryTrade = "TRADE";
        public static readonly string ProductCategoryCourse = "COURSE";
        public static readonly string ProductCategoryVIP = "VIP";
    }
}

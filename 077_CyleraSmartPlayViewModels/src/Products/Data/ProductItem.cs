/*
 * Holds a product's unit price and forwards user actions (touch, add, remove, change quantity) to
 * delegates supplied by whoever builds the item. One constructor sets it up for a checkout cart,
 * filling the two-argument quantity and remove delegates and nulling the menu delegate; the other
 * sets it up for a food and beverage menu, filling only the one-argument menu delegate. Every
 * action call is null-conditional, so any delegate left unset makes its action do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cylera.Smart.Play.Model.DataContracts;

namespace Cylera.Smart.Play.ViewModels.Products.Data
{
    public class ProductItem : BaseProductItem
    {
        /// <summary>
        /// This Price is is Unit Price
        /// </summary>
        public Money Price { get; set; }

        //Cart and Menu Actions
        protected Action AddToCartAction { get; }
        protected Action RemoveToCartAction { get; }
        protected Action<int, IList<string>> ModifyQuantity { get; }
        protected Action<int, IList<string>> RemoveProduct { get; }
        //Actions
        protected Action<int> ModifyQuantityMenu { get; }
        protected Action<int> ProductItemAction { get; }

        public bool IsCheckoutItem { get; set; }

        /// <summary>
        /// Both parameterized constructors start this as an empty list, and the parameterless one
        /// leaves it null. It is passed with the quantity to the checkout delegates.
        /// </summary>
        public IList<string> OrderProductIds;

        /// <summary>
        /// Leaves all delegates and OrderProductIds null, so every action below does nothing.
        /// </summary>
        public ProductItem()
        {

        }

        /// <summary>
        /// Constructor for the ProductItem View Model for Checkout
        /// </summary>
        public ProductItem(string id, string name, Money price, Color textColor, Action<int> productItemAction, Action addToCartAction, Action removeToCartAction, Action<int, IList<string>> modifyQuantity, Action<int, IList<string>> removeProduct, int quantity = 0, bool isCheckoutItem = false) : base(id, name, textColor, quantity)
        {
            Price = price;
            ProductItemAction = productItemAction;
            AddToCartAction = addToCartAction;
            RemoveToCartAction = removeToCartAction;
            ModifyQuantity = modifyQuantity;
            IsCheckoutItem = isCheckoutItem;
            RemoveProduct = removeProduct;
            OrderProductIds = new List<string>();
            ModifyQuantityMenu = null;
        }

        /// <summary>
        /// Constructor for the ProducttItem View Model for Food and Beverage
        /// </summary>
        public ProductItem(string id, string name, Money price, Color textColor, Action<int> productItemAction, Action addToCartAction, Action removeToCartAction, Action<int> modifyQuantity, int quantity = 0, bool isCheckoutItem = false) : base(id, name, textColor, quantity)
        {
            Price = price;
            ProductItemAction = productItemAction;
            AddToCartAction = addToCartAction;
            RemoveToCartAction = removeToCartAction;
            ModifyQuantityMenu = modifyQuantity;
            IsCheckoutItem = isCheckoutItem;
            OrderProductIds = new List<string>();
            ModifyQuantity = null;
        }

        public override void TouchProductItem()
        {
            // Passes the current quantity to the touch callback.
            ProductItemAction?.Invoke(Quantity);
        }

        public virtual void AddToCart()
        {
            AddToCartAction?.Invoke();
        }

        public virtual void RemoveFromCart()
        {
            RemoveToCartAction?.Invoke();
        }


        public virtual void RemoveAllFromCart()
        {
            // Negates Quantity so the delegate gets a removal amount: a quantity of 3 is sent as
            // -3, together with the current order product ids.
            RemoveProduct?.Invoke(-1 * Quantity, OrderProductIds);
        }

        public virtual void ModifyQuantityOnCart()
        {
            // The menu delegate takes priority. It is null only after the checkout constructor or
            // the parameterless one, and then the checkout delegate is used.
            if (ModifyQuantityMenu == null)
            {
                ModifyQuantity?.Invoke(Quantity, OrderProductIds);
            }
            else
            {
                ModifyQuantityMenu?.Invoke(Quantity);
            }
        }
    }
}

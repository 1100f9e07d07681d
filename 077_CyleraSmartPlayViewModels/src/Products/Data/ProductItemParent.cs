/*
 * Groups a product's variants under one row. Touching it hands its child list to a callback, and
 * its quantity is the sum of the child ProductItem quantities rather than a stored number.
 */
using System;
using System.Collections.Generic;

namespace Cylera.Smart.Play.ViewModels.Products.Data
{
    public class ProductItemParent : BaseProductItem
    {
        public IList<BaseExtendedMenuItem> ProductItems { get; set; }
        protected Action<IList<BaseExtendedMenuItem>> ProductItemAction { get; }

        public ProductItemParent(
            string id,
            string name,
            System.Drawing.Color textColor,
            Action<IList<BaseExtendedMenuItem>> productItemAction,
            int quantity = 0
            ) : base(
                id,
                name,
                textColor,
                quantity)
        {
            ProductItemAction = productItemAction;
            // Starts empty so the Quantity getter and the touch callback see a list right after
            // construction; the view model fills it afterwards.
            ProductItems = new List<BaseExtendedMenuItem>();
        }
        public override void TouchProductItem()
        {
            ProductItemAction?.Invoke(ProductItems);
        }

        public override int Quantity
        {
            get
            {
                // Only ProductItem entries count, so an ad row inserted at the top of the list
                // adds nothing. Example: children with 2 and 3 on the cart give 5.
                var quantity = 0;
                foreach (var item in ProductItems)
                {
                    if (item is ProductItem productItem)
                    {
                        quantity = quantity + productItem.Quantity;
                    }
                }
                return quantity;
            }
            // The value is stored in the base but the getter above ignores it, so setting it has
            // no visible effect.
            set => base.Quantity = value;
        }
    }
}

using System.Collections.Generic;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Cylera.Smart.Play.ViewModels.Products.Data;

namespace Cylera.Smart.Play.ViewModels.Products
{
    /// <summary>
    /// Products view manager interface.
    /// </summary>
    public interface IProductsViewManager : IBaseSmartPlayViewManager
    {
        /// <summary>
        /// <see langword="true"/> when coming from login screen, <see langword="false"/> otherwise.
        /// </summary>
        bool BackFromLogin { get; set; }
        /// <summary>
        /// Gets the id of the current menu.
        /// </summary>
        /// <value>The menu identifier.</value>
        string MenuId{ get; }

        /// <summary>
        /// Gets the category identifier.
        /// </summary>
        /// <value>The category id.</value>
        string CategoryId{ get; }

        /// <summary>
        /// Called when products are loaded.
        /// </summary>
        /// <param name="productItems">Products list.</param>
        /// <param name="groupItems">Aux menus items.</param>
        /// <param name="categorySelectedPosition">Position of the selected category.</param>
        /// <param name="cartCount">Number of items on cart</param>
        void OnResultProducts(IList<BaseExtendedMenuItem> productItems, IList<MenuItemGroup> groupItems, int categorySelectedPosition, int cartCount = 0);

        /// <summary>
        /// Selects an item on the scroll list.
        /// </summary>
        /// <param name="productId">Product identifier.</param>
        void SelectItem(string productId);

        /// <summary>
        /// Updates the products list.
        /// </summary>
        /// <param name="productList">Product list.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="parentName">Parent name.</param>
        void UpdateProductList(IList<BaseExtendedMenuItem> productList, string groupId, string parentName = null);

        /// <summary>
        /// Updates the cart count.
        /// </summary>
        /// <param name="v">Cart count</param>
        void UpdateCartCount(int v);

        /// <summary>
        /// Updates the selected product.
        /// </summary>
        /// <param name="quantity">Quantity.</param>
        void UpdateProductSelected(int quantity);

        /// <summary>
        /// Shows the checkout.
        /// </summary>
        void ShowCheckoutView();

        /// <summary>
        /// Shows the login view.
        /// </summary>
        void ShowLoginView();
    }
}

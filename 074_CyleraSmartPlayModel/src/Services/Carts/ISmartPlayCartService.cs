using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Model.Services.Carts
{
    /// <summary>
    /// Defines a contract to manage the Cart
    /// </summary>
    public interface ISmartPlayCartService
    {
        /// <summary>
        /// Active Cart
        /// </summary>
        Cart Cart { get; }

        /// <summary>
        /// Event when there is an error
        /// </summary>
        event EventHandler<Exception> Error;

        /// <summary>
        /// Event when the LoadCartAsync is finished
        /// </summary>
        event EventHandler<int> LoadCartResponse;

        /// <summary>
        /// Total items of the Cart
        /// </summary>
        int CartCount { get; }

        /// <summary>
        /// Load Cart for specific the facility Id
        /// </summary>
        Task LoadCartAsync(string courseId);

        /// <summary>
        /// Fill the cart with the results for a creation order
        /// </summary>
        void FillCartWithInvoice(IList<InvoiceItem> Items);

        /// <summary>
        /// Add the product to the cart
        /// </summary>
        int AddProduct(string productId, bool save = true);

        /// <summary>
        /// Remove the product to the cart
        /// </summary>
        int RemoveProduct(string productId);

        /// <summary>
        /// Modify the quantity of a product from the cart
        /// </summary>
        void ModifyQuantityProduct(string id, int quantity);

        /// <summary>
        /// Return the amount of entity in the cart for this product 
        /// </summary>
        int ProductQuantityOnCart(string id);

        /// <summary>
        /// Verify if the product already exists on the cart
        /// </summary>
        bool ProductExistsOnCart(string id);

        /// <summary>
        /// Return the list of product selected
        /// </summary>
        IList<BaseProductCart> GetProductCartList();

        /// <summary>
        /// Verify that all the products on the cart exists in the Menu
        /// </summary>
        void VerifyProductsOnMenu();

        /// <summary>
        /// Save cart into local cache
        /// </summary>
        void SaveCart();

        /// <summary>
        /// Clean the Cart
        /// </summary>
        void CleanCart();

        /// <summary>
        /// Invalidates the local cache
        /// </summary>
        void InvalidateCache();

        /// <summary>
        /// Update the invoince after a products invoice request
        /// </summary>
        void UpdateInvoice(string id);
    }
}

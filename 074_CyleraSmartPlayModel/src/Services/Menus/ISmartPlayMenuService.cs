using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Model.Services.Menus
{
    /// <summary>
    /// Contract for the Menu service methods. 
    /// </summary>
    public interface ISmartPlayMenuService
    {
        /// <summary>
        /// Instance to the General Provider
        /// </summary>
        IGnGeneralProvider GeneralProvider { get; }

        /// <summary>
        /// Event when the list is loaded
        /// </summary>
        event EventHandler<IList<Menu>> LoadMenuResponse;

        /// <summary>
        /// Event when there is an error
        /// </summary>
        event EventHandler<Exception> Error;

        /// <summary>
        /// Load the Product List
        /// </summary>
        void LoadMenuList();

        /// <summary>
        /// Request to the API and return the list 
        /// </summary>
        Task<IList<Menu>> LoadMenuListAsync();

        /// <summary>
        /// Return the Menus list
        /// </summary>
        IList<Menu> GetMenus();

        /// <summary>
        /// Return the  list of product groups list by menu
        /// </summary>
        /// <returns></returns>
        IList<ProductGroup> GetProductGroupList(string menuId);

        /// <summary>
        /// Return the list of products of a product group
        /// </summary>
        IList<Product> GetProductList(string menuId, string productGroupId);

        /// <summary>
        /// Verify if Exist a product
        /// </summary>
        bool ExistProduct(string id);

        /// <summary>
        /// Invalidates the local cache
        /// </summary>
        void InvalidateCache();
    }
}

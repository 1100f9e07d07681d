/*
 * Contract for the menu view. It exposes the order service and authentication, receives menu items
 * and cart counts, and handles navigation to category products, checkout and login, plus error and
 * session-expiry notices.
 */
using System.Collections.Generic;

using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.Menus.Data;

namespace Cylera.Smart.Play.ViewModels.Menus
{
    public interface IMenuViewManager : IBaseSmartPlayViewManager
    {
        ISmartPlayOrderService ServiceProvider { get; }

        IAuthenticationService AuthenticationService { get; }

        /// <summary>
        /// Read and written by the caller to track a return from the login view.
        /// </summary>
        bool BackFromLogin { get; set; }

        void OnResultMenu(List<MenuItem> menuItems);

        void LoadCategoryProducts(string menuId, string categoryId);
        
        void UpdateCartCount(int cartCount);

        void ShowCheckoutView();
        
        void OnErrorMessage(string message);

        void ShowLoginView();

        void OnSessionExpired();
    }
}

/*
 * Keeps the order service and the cart view manager, and the constructor rejects null for either
 * one. The cart service is read from the order service each time it is used. Initialize only calls
 * InitializeServices, which is an empty virtual hook that subclasses fill in.
 */
using System;
using Cylera.Smart.Play.Model.Services.Carts;
using Cylera.Smart.Play.Model.Services.Orders;

namespace Cylera.Smart.Play.ViewModels.Carts
{
    public class CartViewModel : IDisposable
    {
        protected readonly ISmartPlayOrderService orderServiceProvider;
        protected readonly ICartViewManager viewManager;

        /// <summary>
        /// Re-read on every access, so it always matches the CartService the order service exposes
        /// at that moment.
        /// </summary>
        protected ISmartPlayCartService cartServiceProvider => orderServiceProvider?.CartService;

        public CartViewModel(ICartViewManager viewManager, ISmartPlayOrderService orderServiceProvider)
        {
            this.orderServiceProvider = orderServiceProvider ?? throw new ArgumentNullException(nameof(orderServiceProvider));
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        public virtual void Initialize()
        {
            InitializeServices();
        }

        /// <summary>
        /// Initialize services for the cart
        /// </summary>
        public virtual void InitializeServices()
        {
        }

        public void Dispose()
        {
        }

    }
}

using Cylera.Smart.Play.ViewModels.Base;

namespace Cylera.Smart.Play.ViewModels.Carts
{
    /// <summary>
    /// The screen that shows the cart.
    /// </summary>
    public interface ICartViewManager : IBaseSmartPlayViewManager
    {
    }
}

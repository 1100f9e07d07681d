/*
 * Common base for menu list rows, each reacting to a touch; the ad row runs its tap callback only
 * when marked tappable and a callback is set.
 */
using System;

namespace Cylera.Smart.Play.ViewModels.Products.Data
{
    public abstract class BaseExtendedMenuItem { public abstract void TouchProductItem(); }

    public class ProductMenuAdItem : BaseExtendedMenuItem
    {
        public Action OnTappedAction { get; set; }
        public int Height { get; set; }
        public bool IsTappable { get; set; }

        public override void TouchProductItem()
        {
            if (IsTappable)
            {
                OnTappedAction?.Invoke();
            }
        }
    }
}

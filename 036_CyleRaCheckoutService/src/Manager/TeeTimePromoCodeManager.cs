/*
 * Holds no state; IsLoading always returns false, so it never reports loading.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.OrderProduct;

namespace CyleRa.Checkout.Service.Manager
{
    public class TeeTimePromoCodeManager
    {
        public TeeTimePromoCodeManager()
        {
        }

        public bool IsLoading()
        {
            return false;
        }
    }
}

/*
 * Declares a single callback, OnBack, that returns a bool to its caller.
 */
namespace CyleRa.Checkout.Droid
{
    public interface IOnBackListener
    {
        bool OnBack();
    }
}

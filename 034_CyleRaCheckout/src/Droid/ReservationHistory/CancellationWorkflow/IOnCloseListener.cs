/*
 * Declares one parameterless callback, OnClose, with no return value.
 */
namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow
{
    public interface IOnCloseListener
    {
        void OnClose();    
    }
}

/*
 * Toast styles a cancellation status message can be shown in.
 */
namespace CyleRa.Checkout.Service.CancellationWorkflow
{
    public enum CancellationStatusToast
    {
        Success,
        Warning,
        Info
    }

}

namespace CyleRa.Checkout.Service.CancellationWorkflow.State.Base
{
    /// <summary>
    /// Among the base classes, only FinalCancellationState returns Completed.
    /// </summary>
    public enum CancellationButtonType
    {
        InProgress,
        Completed
    }
}

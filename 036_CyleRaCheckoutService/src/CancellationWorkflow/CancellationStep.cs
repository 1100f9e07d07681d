/*
 * Step positions that the cancellation step indicator row can show.
 */
namespace CyleRa.Checkout.Service.CancellationWorkflow
{
    public enum CancellationStep
    {
        StepOne,
        StepTwo,
        StepThree,
        StepThreeComplete
    }

}

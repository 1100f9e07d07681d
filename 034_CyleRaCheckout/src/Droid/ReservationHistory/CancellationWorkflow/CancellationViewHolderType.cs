/*
 * Lists the row kinds of the cancellation workflow list, numbered from zero.
 */
namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow
{
    //Always append new view types to the end
    public enum CancellationViewHolderType
    {
        /// <summary>
        /// Later members count up by one from this zero, so an inserted member would renumber every
        /// member after it.
        /// </summary>
        CancellationDescription = 0,
        CancellationDropDownField,
        CancellationLanreDor,
        CancellationHeader,
        CancellationLabelField,
        CancellationRefundDetailItem,
        CancellationSeparatorLine,
        CancellationStatusToast,
        CancellationStepIndicator,
        CancellationTeeTimeCredits,
    }
}

/*
 * The green-fee state of an order: none, included in the order, or in process.
 */
namespace Cylera.Smart.Play.Model.DataContracts
{
    public enum GreenFeeOrderState
    {
        NoGreenFee,
        GreenFeeInOrder,
        InProcess
    }
}

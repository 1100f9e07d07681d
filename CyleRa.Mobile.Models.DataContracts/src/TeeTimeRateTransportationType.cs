namespace CyleRa.Mobile.Models.DataContracts
{
    public enum TeeTimeRateTransportationType
    {
        None,
        Cart,
        CartOrWalking
    }
}

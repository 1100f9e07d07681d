namespace CyleRa.Business.Membership
{
    /// <summary>
    /// The screen a membership is offered on, as analytics reports it.
    /// </summary>
    public enum MembershipInfoScreen
    {
        StandAlone,
        Sidecart,
        Interstitital,
        checkout,
        interstitial = Interstitital
    }
}

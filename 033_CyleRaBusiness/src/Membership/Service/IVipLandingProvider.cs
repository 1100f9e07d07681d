namespace CyleRa.Business.Membership.Service
{
    /// <summary>
    /// The membership landing page's settings.
    /// </summary>
    public interface IVipLandingProvider
    {
        string PrimaryActionText { get; }
        string PrimaryActionHexColor { get; }
    }
}

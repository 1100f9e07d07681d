namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// The membership landing screen.
    /// </summary>
    public interface IVipLandingViewManager : IBaseVipAccountViewManager
    {
        void OnInitialized();
        void ShowSignIn();
        void ShowVipCheckout();
        void ShowVipSettings();
        void ShowVipLanding(string vipLandingUrl);
    }

    /// <summary>
    /// The membership landing screen for the plan the user holds.
    /// </summary>
    public interface IAutoVipLandingViewManager : IVipLandingViewManager, IBaseAutoVipProductSelectViewManager
    {
    }
}

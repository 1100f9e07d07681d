namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// The membership purchase confirmation screen.
    /// </summary>
    public interface IVipConfirmationViewManager
    {
        void ShowTermsAndConditions();
        void ShowFAQ();
        void ShowTeeTimeSearch();
    }
}

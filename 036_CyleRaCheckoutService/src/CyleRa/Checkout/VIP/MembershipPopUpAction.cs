namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// Choices a user can make on the membership pop-up, passed to OnVipPopUpAction.
    /// </summary>
    public enum MembershipPopUpAction
    {
        Cancel,
        RemindLater,
        PrimaryAction,
        // Names the pop-up presenter uses for the members above.
        LearnMore = PrimaryAction,
        DismissByX = Cancel,
        // The membership was bought from the pop-up.
        PurchaseMembershipSuccessFinish = 3
    }
}

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// Choices a user can make on the membership pop-up, passed to OnVipPopUpAction.
    /// </summary>
    public enum MembershipPopUpAction
    {
        Cancel,
        RemindLater,
        PrimaryAction
    }
}

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// The membership plans that can be offered; None means no plan is offered.
    /// </summary>
    public enum VipProductType
    {
        None,
        LanreDor,
        LanreDorMonthly,
        LanreDorAnnual,
        LanreDorYearly,
        LanreDorPlus,
        LanreDorUpgrade,
        NewPurchase,
        Cobranded
    }
}

namespace CyleRa.Business.OnlineStore.ViewModels.Membership
{
    public enum PaymentFrequency
    {
        OneTime,
        Monthly,
        Quarterly,
        Annual
    }
}

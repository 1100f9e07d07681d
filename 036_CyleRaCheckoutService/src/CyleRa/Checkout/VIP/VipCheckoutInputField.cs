namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// The input fields of the membership checkout form. The screen and the view model name some
    /// fields differently; those names share one value.
    /// </summary>
    public enum VipCheckoutInputField
    {
        FirstName,
        LastName,
        AddressLine,
        City,
        StateProvince,
        PostalCode,
        Country,
        Phone,
        TCSwitch,
        FistName = FirstName,
        AddressLine1 = AddressLine,
        State = StateProvince,
        PhoneNumber = Phone
    }
}

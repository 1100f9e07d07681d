namespace CyleRa.Checkout.Service.Model
{
    /// <summary>
    /// Which path the user chose before checkout; None means none chosen yet.
    /// </summary>
    public enum AuthenticateSelection
    {
        None,
        Guest,
        Authenticate,
        // The name the detail manager uses for None.
        NotSet = None,
        // The name the detail fragment uses for None.
        DoNothing = None,
        // The name the detail authentication util uses for Guest.
        GuestAuthenticate = Guest,
    }
}

using System;

namespace CyleRa.Mobile.Services.MessageHandler.Refit
{
    /// <summary>
    /// Marks an API call that goes out with the customer's token (or, for a guest, the guest
    /// token) in the CustomerToken header; BaseGnTokenMessageHandler adds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CustomerTokenHeaderAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the parameter that carries a guest's email: when no customer is signed in, the call
    /// goes out with a guest token fetched for that email instead of the parameter itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class GuestEmailHeaderAttribute : Attribute
    {
    }
}

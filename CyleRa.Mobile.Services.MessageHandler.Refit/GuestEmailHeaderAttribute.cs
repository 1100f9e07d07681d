using System;

namespace CyleRa.Mobile.Services.MessageHandler.Refit
{
    /// <summary>
    /// Marks the parameter that holds a guest's e-mail, by which a guest's calls are told apart;
    /// the token message handler reads it from the request's method info.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class GuestEmailHeaderAttribute : Attribute
    {
    }
}

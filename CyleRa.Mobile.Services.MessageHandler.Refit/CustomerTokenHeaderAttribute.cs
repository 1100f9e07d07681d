using System;

namespace CyleRa.Mobile.Services.MessageHandler.Refit
{
    /// <summary>
    /// Marks a Refit call that must carry the signed-in customer's (or guest's) token; the token
    /// message handler reads it from the request's method info.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface)]
    public class CustomerTokenHeaderAttribute : Attribute
    {
    }
}

/*
 * An exception that carries only a message, for a view provider that cannot be found.
 */
using System;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Utils
{
    public class ViewProviderNotFoundException : Exception
    {
        public ViewProviderNotFoundException(string message) : base(message)
        {
        }
    }
}

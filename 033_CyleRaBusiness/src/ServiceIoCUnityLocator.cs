/*
 * Exposes the static Locator through IServiceIoCLocator; Resolve simply forwards to
 * Locator.Get<T>.
 */
using Cylera.Mobile.Services.IoC;

namespace CyleRa.Business
{
    public class ServiceIoCUnityLocator : IServiceIoCLocator
    {
        public T Resolve<T>() where T : class
        {
            return Locator.Get<T>();
        }
    }
}

/*
 * Provides resource stream lookup by delegating to the AppTheme core ResourceLoader, which is
 * constructed with this wrapper's own type.
 */
using System.IO;
using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Compete.Library.ResourceLoader
{
    public class ResourceLoader
    {
        protected CyleRa.Mobile.AppTheme.Core.ResourceLoader Loader { get; }

        public ResourceLoader()
        {
            Loader = new CyleRa.Mobile.AppTheme.Core.ResourceLoader(typeof(ResourceLoader));
        }

        public Stream GetResourceStream(string resourceName)
        {
            return Loader.GetResourceStream(resourceName);
        }
    }
}

/*
 * Receiver for remote image loading that converts a Splat IBitmap to the platform image type T.
 */
using Splat;

namespace CyleRa.Social.ViewModels.Utils
{
    public interface IRemoteImageLoaderClient<T>
    {
        void OnLoadDefaultImage();

        void OnResetImage();

        void OnImageLoaded(string filename, T im);

        T ToNative(IBitmap im);
    }
}

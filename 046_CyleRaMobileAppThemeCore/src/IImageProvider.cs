/*
 * Contract that maps an image role and variant to a bitmap.
 */
using Splat;

namespace CyleRa.Mobile.AppTheme.Core
{
    public interface IImageProvider
    {
        IBitmap GetImage(Image image, ImageVariant variant);
    }
}

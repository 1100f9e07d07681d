/*
 * Closes the Akavache bitmap image service over UIImage, adding no members.
 */
using Akavache;
using UIKit;

namespace CyleRa.Mobile.ImageServiceAkavache.iOS
{
    public class BitmapImageService : AkavacheBitmapImageService<UIImage>
    {
    }
}

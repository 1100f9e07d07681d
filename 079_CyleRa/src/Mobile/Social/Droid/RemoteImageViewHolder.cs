/*
 * Serves as an abstract clickable view holder that loads remote images through an ImageViewLoader,
 * with itself as the client. It converts Splat bitmaps to Android drawables. Subclasses decide how
 * to show the default, reset and loaded images.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;


using Splat;

using CyleRa.Mobile.Social.Droid.SearchFriend;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Mobile.Social.Droid
{
    public abstract class RemoteImageViewHolder : BaseClickableViewHolder, IRemoteImageLoaderClient<Drawable>
    {

        public ImageViewLoader<Drawable> ImageViewLoader
        {
            get;
            set;
        }

        public RemoteImageViewHolder(int selectableId, View itemView)
            : base(selectableId, itemView)
        {
            // The loader calls back into this holder's abstract methods.
            ImageViewLoader = new ImageViewLoader<Drawable>(this);
        }

        public Drawable ToNative(IBitmap im)
        {
            // This uses Splat's platform conversion from IBitmap to an Android Drawable.
            return im.ToNative();
        }

        protected virtual bool LoadImage(string fileName)
        {
            return ImageViewLoader.LoadImage(fileName);
        }

        public abstract void OnLoadDefaultImage();

        public abstract void OnResetImage();

        public abstract void OnImageLoaded(string filename, Drawable im);
    }
}

/*
 * Shows an image fetched by URL in a UIImageView, cross-fading each change. LoadImage records the
 * latest requested URL, shows the default image and asks the image service for the bitmap. A
 * bitmap is applied either at once, when the service returns it directly, or through the listener
 * callbacks, which move to the main thread. _imageUrl is the shared state deciding whether an
 * arriving result still applies.
 */
using System;
using CyleRa.Mobile.ImageService;
using UIKit;

namespace CyleRa.Mobile.NetworkImage.iOS
{
    public class NetworkImageView : IBitmapImageListener
    {
        public double FadeAnimationDuration = 0.5;
        UIImage _defaultImage;

        public UIImage DefaultImage
        {
            set { _defaultImage = value; }
        }

        public readonly UIImageView _imageView;
        protected readonly IBitmapImageService _imageService;
        bool _isDefaultImage;
        protected string _imageUrl;

        public NetworkImageView(UIImageView imageView, IBitmapImageService imageService)
        {
            _imageService = imageService;
            _imageView = imageView;
        }

        public virtual void LoadImage(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                // A null or empty URL clears the view and forgets the URL, so a later request for
                // the previous URL is fetched again.
                SwapImage(null);
                _imageUrl = null;
            }
            else
            {
                // Asking again for the URL already current returns early, avoiding a fade to the
                // default image and a second fetch.
                if (_imageUrl != null && _imageUrl.Equals(url))
                    return;

                SwapImage(_defaultImage, true);
                _imageUrl = url;
                LoadNetworkImage(url);
            }
        }

        protected virtual void LoadNetworkImage(String url)
        {
            // A null result leaves the default image showing until a listener callback arrives.
            IBitmapImage bitmapImage = _imageService.GetBitmapImage(url, this);
            if (bitmapImage != null)
                OnImageAvailable(url, bitmapImage);
        }

        protected virtual void SwapImage(UIImage image, bool isDefaultImage = false)
        {
			UIView.Transition(_imageView, FadeAnimationDuration, UIViewAnimationOptions.TransitionCrossDissolve, () => {
                _imageView.Image = image;
            },
            () => {
                _isDefaultImage = isDefaultImage;
            });
        }

        public virtual void OnImageAvailable(string url, Object bitmapImage)
        {
            var image = new UIImage((bitmapImage as IBitmapImage).Bitmap);
            _imageView.InvokeOnMainThread(() => {
                // A late result for an earlier request is dropped: after LoadImage("a") then
                // LoadImage("b"), an arriving "a" is ignored.
                if (url == _imageUrl)
                    SwapImage(image);
            });
        }

        public virtual void OnImageUnavailable(string url, Exception exception = null)
        {
            // Like the success path, a failure for any URL other than the latest requested one is
            // dropped; otherwise the default image is shown.
            _imageView.InvokeOnMainThread(() => {
                if (url == _imageUrl)
                    SwapImage(_defaultImage, true);
            });
        }
	}
}

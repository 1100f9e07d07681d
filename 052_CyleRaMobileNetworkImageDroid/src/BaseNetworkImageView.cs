/*
 * Binds an Android view to an image service so that a URL becomes a fetched, circular picture.
 * LoadImage shows the placeholder, records the requested URL in a view tag and passes this object
 * to the service as the listener. The service answers through IsImageRelevant, OnImageAvailable or
 * OnImageUnavailable. A bitmap result is posted to the main handler and cross-faded over whatever
 * was shown before, then the loading tag is cleared. Two view tags, the loading URL and the shown
 * URL, let a reused view ignore results meant for an earlier URL, and subclasses only decide how a
 * drawable is attached to the view.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using CyleRa.Mobile.ImageService;

namespace CyleRa.Mobile.NetworkImage.Droid
{
    public abstract class BaseNetworkImageView<V> : IBitmapImageListener where V : Android.Views.View
    {
        public readonly V View;
        protected readonly Handler _mainHandler;
        protected readonly IBitmapImageService _imageService;

        private readonly int defaultResDrawableId;
        private Drawable _defaultDrawable;
        /// <summary>
        /// The drawable most recently shown, which becomes the start layer of the next cross-fade;
        /// it stays null until the first swap, so the first image appears with no fade.
        /// </summary>
        private Drawable _lastDrawable;

        protected int LoadingImageUrlKey => Resource.Id.network_image_view_loading_url;
        protected int CurrentImageUrlKey = Resource.Id.network_image_view_current_url;

        public BaseNetworkImageView(V view, IBitmapImageService imageService, int drawableId, Handler mainHandler = null)
        {
            View = view;
            _mainHandler = mainHandler ?? new Handler();
            _imageService = imageService;
            defaultResDrawableId = drawableId;
        }

        public virtual void LoadImage(string url)
        {
            // Skips a URL that is already loading, or one already shown while nothing else loads.
            // Example: if "a" is shown and the loading tag is empty, LoadImage("a") returns; if
            // "b" is loading, LoadImage("a") goes on and replaces it.
            if (IsLoadingImageUrl(url) || (!IsLoadingImage() && IsCurrentImageUrl(url)))
            {
                return;
            }

            // The placeholder goes up before any request, and the default empty imageUrl clears
            // the current tag, so an image from an earlier URL is never left visible.
            SwapImage(GetDefaultDrawable());
            
            if (!string.IsNullOrWhiteSpace(url))
            {
                SetLoadingImageUrl(url);
                LoadNetworkImage(url);
            }
            else
            {
                // An empty loading tag makes IsLoadingImageUrl reject any later callback for the
                // earlier URL.
                SetLoadingImageUrl(string.Empty);
            }
        }
        

        protected virtual bool IsLoadingImage()
        {
            // A whitespace-only tag counts as nothing loading.
            return !string.IsNullOrWhiteSpace(GetStringTag(LoadingImageUrlKey));
        }

        protected virtual bool IsLoadingImageUrl(string url)
        {
            return IsTagMatchesString(LoadingImageUrlKey, url);
        }

        protected virtual bool IsCurrentImageUrl(string url)
        {
            return IsTagMatchesString(CurrentImageUrlKey, url);
        }

        protected bool IsTagMatchesString(int key, string match)
        {
            // Exact, case-sensitive comparison; a missing tag reads as the empty string, so it
            // matches only "".
            return GetStringTag(key)?.Equals(match) ?? false;
        }

        protected string GetStringTag(int key)
        {
            var tag = View.GetTag(key);

            // Tags that are absent or not text come back as the empty string, so callers compare
            // against a value rather than null.
            if (!(tag is Java.Lang.ICharSequence))
            {
                return string.Empty;
            }
            
            return (string) tag;
        }

        protected virtual void SetLoadingImageUrl(string url)
        {
            View.SetTag(LoadingImageUrlKey, url);
        }

        protected virtual void SetCurrentImageUrl(string url)
        {
            View.SetTag(CurrentImageUrlKey, url);
        }

        protected Drawable GetDefaultDrawable()
        {
            if (_defaultDrawable == null)
            {
                // Resolved once from the view's context and reused for every later placeholder
                // swap.
                _defaultDrawable = ContextCompat.GetDrawable(Context, defaultResDrawableId);
            }

            return _defaultDrawable;
        }

        protected virtual void LoadNetworkImage(string url)
        {            
            // The result arrives through the IBitmapImageListener methods below, keyed by this
            // same URL.
            _imageService.LoadImage(url, this);            
        }

        /// <summary>
        /// Fades in the drawable
        /// </summary>
        /// <param name="drawable">The drawable to display</param>
        /// <param name="imageUrl">The image url for the drawable</param>
        protected virtual void SwapImage(Drawable drawable, string imageUrl = "")
        {
            // just display when there is no previous image displayed
            if (_lastDrawable == null)
            {
                SetDrawableImage(drawable);
                _lastDrawable = drawable;                
            }
            else
            {
                // Layer 0 is the old image and layer 1 the new one, so the transition fades from
                // what was shown to the new drawable.
                var transitionDrawable = new TransitionDrawable(new[] { _lastDrawable, drawable });
                // Updated before the transition runs, so the next swap fades from this drawable.
                _lastDrawable = drawable;
                SetDrawableImage(transitionDrawable);

                // start transition later to avoid immediate image change during ListView onBindView calls
                _mainHandler.Post(() =>
                {
                    transitionDrawable.StartTransition(FadeAnimationDuration);
                });
            }

            // Placeholder swaps pass "", so no URL counts as shown until a real bitmap is swapped
            // in.
            SetCurrentImageUrl(imageUrl);
        }

        protected abstract void SetDrawableImage(Drawable drawable);
        protected abstract void SetDrawableImage(TransitionDrawable drawable);

        protected Context Context => View.Context;

        /// <summary>
        /// Duration in milliseconds, taken from the platform's short animation time.
        /// </summary>
        protected virtual int FadeAnimationDuration => Context.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);

        public virtual bool IsImageRelevant(string url)
        {
            // Only the URL still held in the loading tag is wanted, so a view reused for another
            // URL rejects the old result.
            return IsLoadingImageUrl(url);
        }

        public virtual void OnImageAvailable(string url, object bitmapImage)
        {
            if (IsLoadingImageUrl(url))
            {
                var bitmapDrawable = bitmapImage as BitmapDrawable;
                var bitmap = bitmapDrawable.Bitmap;
                var roundedBitmap = RoundedBitmapDrawableFactory.Create(Context.Resources, bitmap);
                // The bitmap is wrapped so that it is drawn as a circle.
                roundedBitmap.Circular = true;

                // The view is changed only on the handler's thread, and the loading tag is checked
                // again there.
                _mainHandler.Post(() =>
                {
                    // double-check the image is still wanted since there
                    // could have been a race condition
                    if (IsLoadingImageUrl(url))
                    {
                        SwapImage(roundedBitmap, url);

                        // remove tag so the view doesn't attempt to reload it
                        SetLoadingImageUrl(string.Empty);
                    }
                });
            }
        }

        /// <summary>
        /// The placeholder stays and the current tag stays empty, so a later LoadImage with the
        /// same URL tries again.
        /// </summary>
        public virtual void OnImageUnavailable(string url, Exception exception = null)
        {
            // remove tag so the view doesn't attempt to reload it
            SetLoadingImageUrl(string.Empty);
        }
        
    }
}

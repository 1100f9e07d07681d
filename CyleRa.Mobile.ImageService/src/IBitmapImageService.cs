using System;
using System.Threading;

namespace CyleRa.Mobile.ImageService
{
    /// <summary>
    /// Loads an image from its address and hands the platform image to the listener.
    /// </summary>
    public interface IBitmapImageService
    {
        void LoadImage(string url, IBitmapImageListener listener, float? width = null, float? height = null,
            CancellationToken? cancellationToken = null, int imageCacheExpirationDays = 2);
    }

    /// <summary>
    /// A view waiting for an image: told when the image under url is there, or is not.
    /// </summary>
    public interface IBitmapImageListener
    {
        bool IsImageRelevant(string url);

        void OnImageAvailable(string url, object bitmapImage);

        void OnImageUnavailable(string url, Exception exception = null);
    }

    /// <summary>
    /// The signed-in golfer's photo.
    /// </summary>
    public interface IGolferImageService
    {
        string GolferId { get; set; }

        string GetGolferImageUrl();

        /// <summary>
        /// A scoring friend's photo; a service without friends' photos has none.
        /// </summary>
        string GetGolferFriendImageUrl(int? scoringFriendId) => string.Empty;

        /// <summary>
        /// The loader the photos are shown with; none where the service brings no loader.
        /// </summary>
        IBitmapImageService BitmapImageService => null;
    }
}

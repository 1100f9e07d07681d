/*
 * Photo repository for Splat bitmaps that also turns a stored photo filename into a web URL.
 */
using System;
using Splat;

namespace CyleRa.Social.Media
{
    public interface IBitmapPhotoRepository : IPhotoRepository<IBitmap>
    {
        string GetPhotoWebUrl(string photoFilename);
        [Obsolete("GetUserImageUrl() is deprecated. Use GetPhotoWebUrl() instead.")]
        string GetUserImageUrl(string photoFileName);
    }
}

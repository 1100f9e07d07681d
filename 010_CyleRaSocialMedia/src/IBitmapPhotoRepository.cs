/*
 * A photo repository specialized to Splat bitmaps, adding lookups that turn a stored photo
 * filename into a web URL.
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

    string GetAmazonS3WebUrl(string photoFilename);
  }
}

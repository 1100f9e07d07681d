using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Social.Media.FilenameGenerator;

namespace CyleRa.Social.Media
{
  public interface IPhotoRepository<T>
  {
    /// <summary>
    /// Width and height are optional; null leaves that dimension unconstrained by the caller.
    /// </summary>
    Task<T> GetPhotoAsync(string photoFilename, float? width = null, float? height = null, CancellationToken cancellationToken = default, TimeSpan? timeInCache = null);

    /*
     * FilenameGenerator: Specifies the filename convention to use.
     * photoInputStream: the photo to be uploaded
     * contentType: the content type of the photo (image/jpeg or image/png).
     * uploadProgress: (optional) A method that Reports a percent of how far along the upload is.
     * cancellationToken: (optional) Used to cancel the upload.
    */
    Task<string> UploadPhotoAsync(IFilenameGenerator filenameGenerator, Stream photoInputStream, ContentType contentType, Action<int> uploadProgress = null, CancellationToken cancellationToken = default(CancellationToken));

    //There are some usecases where you already have the photo saved to disk and just want to upload that file.
    //This methods does that. Useful in PCL so the app does not need to load the photo into a Stream just to upload it.
    Task<string> UploadPhotoAsync(IFilenameGenerator filenameGenerator, string photoFilePath, Action<int> uploadProgress = null, CancellationToken cancellationToken = default(CancellationToken));

    /// <summary>
    /// Returns whether the delete succeeded rather than throwing for that outcome.
    /// </summary>
    Task<bool> DeletePhotoAsync(string photoFilename, CancellationToken cancellationToken = default(CancellationToken));
  }
}

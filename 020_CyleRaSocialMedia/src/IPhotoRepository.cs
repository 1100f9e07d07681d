/*
 * Generic contract for fetching, uploading and deleting photos by filename, where T is the
 * in-memory image type that a fetch returns.
 */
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
        /// Width, height and timeInCache are optional, and passing null for any of them leaves that
        /// choice to the implementation.
        /// </summary>
        Task<T> GetPhotoAsync(
            string photoFilename,
            float? width = null,
            float? height = null,
            CancellationToken cancellationToken = default(CancellationToken),
            TimeSpan? timeInCache = null);

        /// <summary>
        /// The filename generator supplies the stored name, and uploadProgress receives integer
        /// progress values while the upload runs.
        /// </summary>
        Task<string> UploadPhotoAsync(
            IFilenameGenerator filenameGenerator,
            Stream photoInputStream,
            ContentType contentType,
            Action<int> uploadProgress = null,
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Reads the photo from a local file path instead of an open stream, so no ContentType is
        /// passed.
        /// </summary>
        Task<string> UploadPhotoAsync(
            IFilenameGenerator filenameGenerator,
            string photoFilePath,
            Action<int> uploadProgress = null,
            CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Removes a photo by the same filename that is used to fetch it.
        /// </summary>
        Task<bool> DeletePhotoAsync(
            string photoFilename,
            CancellationToken cancellationToken = default(CancellationToken));
    }
}

/*
 * Supplies profile photos from the photo repository, either as web URLs or as bitmaps delivered
 * through a callback. GetProfilePhoto runs on a thread-pool task and builds a
 * GetProfilePhotoResult. It fills the result's Url and, for a non-blank filename, its Photo, then
 * passes the result to onComplete. Subclasses share the photoRepository field.
 */
using Cylera.Social.Model;
using CyleRa.Social.Media;
using Splat;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class UserProfilePhotoViewModel
    {
        protected readonly IBitmapPhotoRepository photoRepository;

        public UserProfilePhotoViewModel(IBitmapPhotoRepository photoRepository)
        {
            this.photoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
        }

        /// <summary>
        /// Url is filled before the download, so it can be set even when Photo is null and Error is
        /// set.
        /// </summary>
        public class GetProfilePhotoResult
        {
            public IBitmap Photo { get; set; }
            public Exception Error { get; set; }
            public string Url { get; set; }
        }

        [Obsolete("Use GetProfilePhotoUrl and the FFImageLoading library instead")]
        public virtual void GetProfilePhoto(
            SocialProfile socialProfile,
            Action<GetProfilePhotoResult> onComplete,
            float? width = null,
            float? height = null,
            CancellationToken cancellationToken = default,
            TimeSpan? timeInCache = null)
        {
            // Forwards the profile's AvatarUrl. A null profile gives a null filename, so only the
            // URL lookup runs.
            GetProfilePhoto(socialProfile?.AvatarUrl, onComplete, width, height, cancellationToken, timeInCache);
        }

        public virtual string GetProfilePhotoUrl(SocialProfile socialProfile)
        {
            return photoRepository.GetAmazonS3WebUrl(socialProfile?.AvatarUrl);
        }

        public virtual void GetProfilePhoto(
            string photoFilename,
            Action<GetProfilePhotoResult> onComplete,
            float? width = null,
            float? height = null,
            CancellationToken cancellationToken = default,
            TimeSpan? timeInCache = null
            )
        {
            Task.Run(async () =>
            {
                var result = new GetProfilePhotoResult();

                try
                {
                    // A blank filename still gets a URL lookup but no download, so the callback
                    // receives no photo and no error.
                    result.Url = photoRepository.GetAmazonS3WebUrl(photoFilename);

                    if (!string.IsNullOrWhiteSpace(photoFilename))
                        result.Photo = await photoRepository.GetPhotoAsync(photoFilename, width, height, cancellationToken, timeInCache);
                }
                catch (OperationCanceledException ex)
                {
                    // A cancelled load is logged and returns without calling onComplete, so the
                    // caller receives nothing.
                    Console.WriteLine("Profile photo OperationCanceledException thrown " + ex.Message + "\n" + ex.StackTrace);
                    return;
                }
                catch (Exception ex)
                {
                    // Other failures are logged and stored in Error, and the callback still runs.
                    Console.WriteLine("Profile photo exception " + ex.Message + "\n" + ex.StackTrace);
                    result.Error = ex;
                }

                // Runs on the thread-pool thread, so a caller must marshal any UI update back
                // itself.
                onComplete?.Invoke(result);
            });
        }

        /// <summary>
        /// Uses GetPhotoWebUrl, not the GetAmazonS3WebUrl lookup used by the other methods.
        /// </summary>
        public virtual string GetUserPhotoUrl(string photoFilename) => photoRepository.GetPhotoWebUrl(photoFilename);
    }
}

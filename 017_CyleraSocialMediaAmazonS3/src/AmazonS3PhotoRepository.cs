/*
 * Stores, fetches and deletes photo files in an Amazon S3 bucket, keying each object by an
 * optional directory prefix plus a generated filename. The S3 client is built on first use of
 * Client, after checking that the access key, secret key and bucket name are set. Uploads go
 * through TransferUtility, from either a stream or a local file path, and return the bare
 * generated filename. Callers later pass that filename to GetPhotoAsync, GetPhotoWebUrl or
 * DeletePhotoAsync. Reads do not use the S3 client: GetPhotoAsync builds the public web URL and
 * loads the image through Akavache's local-machine cache, turning the observable into a Task with
 * a TaskCompletionSource.
 */
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using Akavache;
using CyleRa.Social.Media;
using CyleRa.Social.Media.FilenameGenerator;
using Splat;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Cylera.Social.Media.AmazonS3
{
    public class AmazonS3PhotoRepository : IBitmapPhotoRepository
    {
        /// <summary>
        /// A null base domain or scheme in config falls back to "s3.amazonaws.com" or "https". Both
        /// are copied once here, so later changes to those config values are not seen.
        /// </summary>
        public AmazonS3PhotoRepository(IAmazonS3Config config)
        {
            this.config = config ?? throw new ArgumentNullException(nameof(config));

            this.AmazonS3BaseDomain = config.AmazonS3BaseDomain ?? "s3.amazonaws.com";
            this.AmazonS3UrlScheme = config.AmazonS3UrlScheme ?? "https";
        }
        protected string AmazonS3BaseDomain { get; set; }

        protected string AmazonS3UrlScheme { get; set; }

        protected const string photoUrlFormat = "{0}://{1}.{2}/{3}";

        protected IAmazonS3 client;

        protected readonly IAmazonS3Config config;

        /// <summary>
        /// The client is built on first access and then reused, so a config missing credentials
        /// throws InvalidConfigException at the first upload or delete, not in the constructor.
        /// </summary>
        public IAmazonS3 Client => client ?? (client = CreateClient());

        protected virtual IAmazonS3 CreateClient()
        {
            ValidateRepositoryConfig();

            var awsCredentials = new BasicAWSCredentials(accessKey: config.AccessKeyId,
                secretKey: config.SecretAccessKey);
            // The region is USEast1 when the config leaves it null.
            return new AmazonS3Client(awsCredentials, config.RegionEndpoint ?? RegionEndpoint.USEast1);
        }

        /// <summary>
        /// Only the access key, secret key and bucket name are required; directory, region, domain
        /// and scheme may be empty.
        /// </summary>
        protected virtual void ValidateRepositoryConfig()
        {
            if (string.IsNullOrEmpty(config?.AccessKeyId) || string.IsNullOrEmpty(config?.SecretAccessKey) || string.IsNullOrEmpty(config?.BucketName))
            {
                throw new InvalidConfigException();
            }
        }

        public virtual string GetAmazonS3WebUrl(string photoFilename)
        {
            if (string.IsNullOrEmpty(photoFilename))
            {
                return null;
            }

            return string.Format(photoUrlFormat, AmazonS3UrlScheme, config?.BucketName, AmazonS3BaseDomain, GetAmazonS3FilePath(photoFilename));
        }

        /// <summary>
        /// Key example: DirectoryName "users" with filename "a.jpg" gives "users/a.jpg", while an
        /// empty DirectoryName gives just "a.jpg".
        /// </summary>
        protected virtual string GetAmazonS3FilePath(string photoFilename)
        {
            if (string.IsNullOrEmpty(photoFilename))
            {
                return null;
            }

            return !string.IsNullOrEmpty(config?.DirectoryName) ? $"{config?.DirectoryName}/{photoFilename}" : $"{photoFilename}";
        }

        public virtual Task<IBitmap> GetPhotoAsync(string photoFilename, float? width = default(float?), float? height = default(float?), CancellationToken cancellationToken = default, TimeSpan? timeInCache = default(TimeSpan?))
        {
            // Trimming comes before the check, so a filename of only spaces returns a completed
            // task holding null and no load is started.
            photoFilename = photoFilename?.Trim();

            if (string.IsNullOrWhiteSpace(photoFilename))
            {
                return Task.FromResult<IBitmap>(null);
            }

            var tcs = new TaskCompletionSource<IBitmap>();

            try
            {
                var photoUrl = GetAmazonS3WebUrl(photoFilename);

                DateTimeOffset? absoluteExpiration = default(DateTimeOffset?);

                // A timeInCache of 10 minutes sets the absolute expiration to now plus 10 minutes;
                // null passes no expiration to the cache.
                if (timeInCache != null)
                {
                    absoluteExpiration = DateTimeOffset.Now.Add(timeInCache.Value);
                }

                // The token goes to Subscribe only when it is not default. The Register call makes
                // the task cancel even if the load never emits. Because every completion path uses
                // TrySet, the first of result, error or cancellation wins and later ones are
                // ignored.
                if (cancellationToken != default(CancellationToken))
                {
                    BlobCache.LocalMachine
                          .LoadImageFromUrl(photoUrl, fetchAlways: false, desiredWidth: width, desiredHeight: height, absoluteExpiration: absoluteExpiration)
                          .Subscribe(b => OnCompleted(b, tcs, photoFilename), ex => OnError(ex, tcs, photoFilename), cancellationToken);
                    cancellationToken.Register(() => tcs.TrySetCanceled());
                }
                else
                {
                    BlobCache.LocalMachine
                          .LoadImageFromUrl(photoUrl, fetchAlways: false, desiredWidth: width, desiredHeight: height, absoluteExpiration: absoluteExpiration)
                          .Subscribe(b => OnCompleted(b, tcs, photoFilename), ex => OnError(ex, tcs, photoFilename));
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown while building the URL or starting the load are reported
                // through the returned task rather than thrown to the caller.
                tcs.TrySetException(ex);
            }

            // The task completes from OnCompleted or OnError, which are virtual and may be
            // overridden, or is cancelled when the token is cancelled.
            return tcs.Task;
        }

        public virtual async Task<string> UploadPhotoAsync(IFilenameGenerator filenameGenerator, Stream photoInputStream, ContentType contentType, Action<int> uploadProgress = null, CancellationToken cancellationToken = default)
        {
            // The extension comes from the content type. The key is then the generated filename
            // with the directory prefix applied.
            var photoFilename = filenameGenerator.GenerateFilename(filenameExtension: ContentTypeUtil.GetFileExtension(contentType));

            var transferUtility = new TransferUtility(this.Client);
            var request = new TransferUtilityUploadRequest
            {
                BucketName = config.BucketName,
                Key = GetAmazonS3FilePath(photoFilename),
                InputStream = photoInputStream,
                ContentType = ContentTypeUtil.GetContentType(contentType)
            };
            // Upload percentage is forwarded to the callback, and a null callback is simply
            // skipped.
            request.UploadProgressEvent += (object sender, UploadProgressArgs e) =>
            {
                uploadProgress?.Invoke(e.PercentDone);
            };

            await transferUtility.UploadAsync(request, cancellationToken);

            // The bare filename is returned, not the key or URL, so later calls apply the
            // directory prefix again.
            return photoFilename;
        }

        public virtual async Task<string> UploadPhotoAsync(IFilenameGenerator filenameGenerator, string photoFilePath, Action<int> uploadProgress = null, CancellationToken cancellationToken = default)
        {
            // Path.GetExtension keeps the leading dot, for example ".jpg" for "x/photo.jpg", and
            // gives an empty string when there is no extension.
            var photoFilename = filenameGenerator.GenerateFilename(filenameExtension: Path.GetExtension(photoFilePath));

            var transferUtility = new TransferUtility(this.Client);
            var request = new TransferUtilityUploadRequest
            {
                BucketName = config.BucketName,
                Key = GetAmazonS3FilePath(photoFilename),
                FilePath = photoFilePath,
            };
            request.UploadProgressEvent += (object sender, UploadProgressArgs e) =>
            {
                uploadProgress?.Invoke(e.PercentDone);
            };

            await transferUtility.UploadAsync(request, cancellationToken);

            return photoFilename;
        }

        /// <summary>
        /// Returns true once DeleteObjectAsync finishes without throwing; service errors propagate
        /// as exceptions.
        /// </summary>
        public virtual async Task<bool> DeletePhotoAsync(string photoFilename, CancellationToken cancellationToken = default)
        {
            var deleteObjectRequest = new DeleteObjectRequest
            {
                BucketName = config.BucketName,
                Key = GetAmazonS3FilePath(photoFilename)
            };

            await Client.DeleteObjectAsync(deleteObjectRequest, cancellationToken);

            return true;
        }

        /// <summary>
        /// A metadata request checks existence without downloading the object body.
        /// </summary>
        protected virtual async Task<bool> CheckIfPhotoExists(string photoFilename, CancellationToken cancellationToken = default)
        {
            try
            {
                var getObjectMetadataRequest = new GetObjectMetadataRequest
                {
                    BucketName = config.BucketName,
                    Key = GetAmazonS3FilePath(photoFilename)
                };

                 await Client.GetObjectMetadataAsync(getObjectMetadataRequest, cancellationToken);

                return true;
            }
            // If bucket or object does not exist
            catch (AmazonS3Exception e)
            {
                // Only these two error codes map to false; any other S3 error, such as access
                // denied, is rethrown.
                if (string.Equals(e.ErrorCode, "NoSuchBucket"))
                    return false;
                if (string.Equals(e.ErrorCode, "NotFound"))
                    return false;

                throw;
            }
        }

        public virtual string GetPhotoWebUrl(string photoFilename)
        {
            return GetAmazonS3WebUrl(photoFilename);
        }

        /// <summary>
        /// Goes through the virtual GetPhotoWebUrl, so overriding that also changes this result.
        /// </summary>
        public string GetUserImageUrl(string photoFileName)
        {
            return GetPhotoWebUrl(photoFileName);
        }

        /// <summary>
        /// These run from the observable's callbacks. An override must still complete the source,
        /// or the task returned by GetPhotoAsync never finishes unless it is cancelled.
        /// </summary>
        protected virtual void OnCompleted(IBitmap bitmap, TaskCompletionSource<IBitmap> imageTcs, string photoFilename)
        {
            imageTcs.TrySetResult(bitmap);
        }

        protected virtual void OnError(Exception ex, TaskCompletionSource<IBitmap> imageTcs, string photoFilename)
        {
            imageTcs.TrySetException(ex);
        }

        /// <summary>
        /// Thrown by ValidateRepositoryConfig, with no message.
        /// </summary>
        public class InvalidConfigException : Exception
        {
            public InvalidConfigException() : base() { }
        }
    }
}

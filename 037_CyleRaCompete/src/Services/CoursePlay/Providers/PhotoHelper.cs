/*
 * Builds an S3 URL for a stored photo path from a shared static bucket configuration, and returns
 * null for a missing or empty path.
 */
using CyleRa.Compete.PhotoRepository;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    internal static class PhotoHelper
    {
        private static AmazonS3Config Config = new AmazonS3Config();
        private static string PhotoUrlFormat = "http://{0}.s3.amazonaws.com/{1}";

        public static string GetPhotoUrl(string photoUri)
        {
            if (string.IsNullOrEmpty(photoUri))
            {
                return null;
            }

            // With a DirectoryName of avatars and a path of p.jpg, the object key becomes
            // avatars/p.jpg; with no directory, the path is used alone.
            var directory = photoUri;
            if (!string.IsNullOrEmpty(Config?.DirectoryName))
            {
                directory = Config?.DirectoryName + "/" + photoUri;
            }
            
            var url = string.Format(PhotoUrlFormat, Config.BucketName, directory);
            return url;
        }
    }
}

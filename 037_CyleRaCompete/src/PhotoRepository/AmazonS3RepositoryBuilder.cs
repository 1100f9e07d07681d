using Amazon;
using CyleRa.Social.Media;
using Cylera.Social.Media.AmazonS3;

namespace CyleRa.Compete.PhotoRepository
{
    /// <summary>
    /// The golfer photo store: the avatars bucket, photos under gn_users.
    /// </summary>
    public static class AmazonS3RepositoryBuilder
    {
        public static IBitmapPhotoRepository CreateAmazonS3Repository()
        {
            return new AmazonS3PhotoRepository(new AmazonS3Config());
        }
    }

    public sealed class AmazonS3Config : IAmazonS3Config
    {
        public RegionEndpoint RegionEndpoint { get; set; }
        public string AccessKeyId { get; set; } = "YOUR_AWS_ACCESS_KEY_ID";
        public string SecretAccessKey { get; set; } = "YOUR_AWS_SECRET_ACCESS_KEY";
        public string BucketName { get; set; } = "avatars.photos.example";
        public string DirectoryName { get; set; } = "gn_users";
        public string AmazonS3BaseDomain { get; set; }
        public string AmazonS3UrlScheme { get; set; } = "http";
    }
}

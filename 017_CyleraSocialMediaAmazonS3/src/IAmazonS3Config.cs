/*
 * Settings that AmazonS3PhotoRepository reads for credentials, bucket, key prefix, region and URL
 * building; a null region, domain or scheme gets a default.
 */
using Amazon;

namespace Cylera.Social.Media.AmazonS3
{
    public interface IAmazonS3Config
    {
        RegionEndpoint RegionEndpoint { get; }

        string AccessKeyId { get; }

        string SecretAccessKey { get; }

        string BucketName { get; }

        string DirectoryName { get; }

        string AmazonS3BaseDomain { get; }
        string AmazonS3UrlScheme { get; }
    }
}

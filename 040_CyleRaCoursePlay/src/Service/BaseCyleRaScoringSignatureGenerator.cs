using System;
using System.Globalization;
using System.Text;
using CyleRa.CoursePlay.Service.Account.Providers;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// Signs scoring requests: the hash of the app key and a unix timestamp, keyed with the app
    /// secret, sent as base64 beside the timestamp it was made with.
    /// </summary>
    public abstract class BaseCyleRaScoringSignatureGenerator : IGpsConfigurationProvider
    {
        public string AppKey { get; set; }

        public string AppSecret { get; set; }

        protected abstract byte[] HashSecret(byte[] text, byte[] secret);

        public string GenerateSignature(out string timeStamp)
        {
            timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);

            var hash = HashSecret(Encoding.UTF8.GetBytes((AppKey ?? string.Empty) + timeStamp),
                Encoding.UTF8.GetBytes(AppSecret ?? string.Empty));

            return Convert.ToBase64String(hash);
        }
    }
}

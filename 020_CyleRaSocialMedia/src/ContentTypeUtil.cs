/*
 * Maps each ContentType to its MIME type string and its file extension, with a fallback value for
 * anything outside the enum.
 */
namespace CyleRa.Social.Media
{
    public static class ContentTypeUtil
    {
        public static string GetContentType(ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.ImageJPEG: return "image/jpeg";
                case ContentType.ImagePNG: return "image/png";
            }

            // Reached only for an undefined enum value, such as an integer cast to ContentType.
            return "application/octet-stream";
        }

        public static string GetFileExtension(ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.ImageJPEG: return ".jpg";
                case ContentType.ImagePNG: return ".png";
            }

            // An unknown format gives no extension rather than a guessed one.
            return string.Empty;
        }
    }
}

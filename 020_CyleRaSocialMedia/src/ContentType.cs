/*
 * Supported image formats, turned into MIME types and file extensions by ContentTypeUtil.
 */
namespace CyleRa.Social.Media
{
    public enum ContentType
    {
        ImageJPEG,
        ImagePNG
    }
}

/*
 * Maps each ContentType value to its MIME type string and its file extension.
 */
namespace CyleRa.Social.Media
{
  public static class ContentTypeUtil
  {
    #region Methods

    public static string GetContentType(ContentType contentType)
    {
      switch (contentType)
      {
        case ContentType.ImageJPEG:
          return "image/jpeg";
        case ContentType.ImagePNG:
          return "image/png";
      }
      // Reached only for values outside the enum, such as a cast integer, so it falls back to a
      // generic binary type.
      return "application/octet-stream";
    }

    public static string GetFileExtension(ContentType contentType)
    {
      switch (contentType)
      {
        case ContentType.ImageJPEG:
          return ".jpg";
        case ContentType.ImagePNG:
          return ".png";
      }
      // Unknown values give no extension, so GuidFilenameGenerator appends nothing for them.
      return string.Empty;
    }

    #endregion Methods
  }
}

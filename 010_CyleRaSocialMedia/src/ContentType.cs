/*
 * Names the two image formats a photo upload can declare.
 */
namespace CyleRa.Social.Media
{
  public enum ContentType
  {
    ImageJPEG,
    ImagePNG
  }
}

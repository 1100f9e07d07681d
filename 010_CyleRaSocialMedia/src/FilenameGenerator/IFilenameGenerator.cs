/*
 * Contract for producing filenames, either bare or with an extension appended.
 */
namespace CyleRa.Social.Media.FilenameGenerator
{
  public interface IFilenameGenerator
  {
    string GenerateFilename();

    string GenerateFilename(string filenameExtension);
  }
}

/*
 * Contract for producing new filenames, with or without an extension.
 */
namespace CyleRa.Social.Media.FilenameGenerator
{
    public interface IFilenameGenerator
    {
        string GenerateFilename();

        string GenerateFilename(string filenameExtension);
    }
}

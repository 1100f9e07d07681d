/*
 * Names files as the prefix, an underscore and the name the GUID generator would produce. A null
 * prefix becomes empty, so those names begin with "_"; with prefix "7" a name is "7_" followed by
 * the base name.
 */
using CyleRa.Social.Media;
using CyleRa.Social.Media.FilenameGenerator;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class PrefixFilenameGenerator : GuidFilenameGenerator
    {
        protected const string filenameFormat = "{0}_{1}";

        public readonly string filenamePrefix;

        public PrefixFilenameGenerator(string filenamePrefix)
        {
            this.filenamePrefix = filenamePrefix ?? string.Empty;
        }

        public override string GenerateFilename() => string.Format(filenameFormat, filenamePrefix, base.GenerateFilename());
        public override string GenerateFilename(string filenameExtension) => string.Format(filenameFormat, filenamePrefix, base.GenerateFilename(filenameExtension));
    }
}

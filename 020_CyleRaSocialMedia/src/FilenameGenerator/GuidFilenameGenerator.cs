/*
 * Builds random filenames from a new GUID in its default hyphenated form, optionally followed by
 * an extension that is made to start with a dot. Every member is virtual, so a subclass can change
 * either part.
 */
using System;

namespace CyleRa.Social.Media.FilenameGenerator
{
    public class GuidFilenameGenerator : IFilenameGenerator
    {
        public virtual string GenerateFilename()
            => GenerateNewGuid();

        public virtual string GenerateFilename(string filenameExtension)
            => string.Format("{0}{1}", GenerateNewGuid(), SanitizeFilenameExtension(filenameExtension));

        protected virtual string SanitizeFilenameExtension(string filenameExtension)
        {
            if (string.IsNullOrEmpty(filenameExtension))
            {
                return string.Empty;
            }

            // Only a leading dot counts: "png" becomes ".png", and "tar.gz" has its dot at index
            // 2, so it becomes ".tar.gz".
            if (filenameExtension.IndexOf('.') != 0)
            {
                filenameExtension = string.Format(".{0}", filenameExtension);
            }

            return filenameExtension;
        }

        protected virtual string GenerateNewGuid()
            => Guid.NewGuid().ToString();
    }
}

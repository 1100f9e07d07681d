/*
 * Builds filenames from a fresh random GUID, optionally followed by an extension that is made to
 * start with a dot. Both overloads draw a new GUID on each call, so repeated calls give different
 * names. The protected virtual helpers let subclasses change the GUID text or how the extension is
 * handled.
 */
using System;

namespace CyleRa.Social.Media.FilenameGenerator
{
    public class GuidFilenameGenerator : IFilenameGenerator
    {
        #region IFilenameGenerator Members

        public virtual string GenerateFilename()
        {
            return GenerateNewGuid();
        }

        public virtual string GenerateFilename(string filenameExtension)
        {
            return GenerateNewGuid() + SanitizeFilenameExtension(filenameExtension);
        }

        #endregion

        protected virtual string SanitizeFilenameExtension(string filenameExtension)
        {
            if (string.IsNullOrEmpty(filenameExtension))
            {
                return string.Empty;
            }
            else
            {
                // IndexOf returns 0 only when the text already starts with a dot, so "png" becomes
                // ".png", ".png" stays as it is, and "a.png" becomes ".a.png".
                if (filenameExtension.IndexOf('.') != 0)
                {
                    filenameExtension = "." + filenameExtension;
                }
                return filenameExtension;
            }
        }

        protected virtual string GenerateNewGuid()
        {
            // The default format gives 36 lowercase hex characters with hyphens.
            return Guid.NewGuid().ToString();
        }
    }
}

/*
 * Resolves a logo request to an embedded resource name and loads it as a Splat bitmap. Subclasses
 * supply four file names. GetImageFilename picks one from a two-entry table by sanitized variant,
 * GetImageDataStream opens it through ImageLoader, and GetImage decodes it synchronously. A
 * failure at any of these steps gives null instead of an exception.
 */
using System;
using System.IO;
using CyleRa.Mobile.AppTheme.Core;
using Splat;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public abstract class BaseImageProvider : IImageProvider
    {
        protected abstract string BrandLogo { get; }
        protected abstract string BrandLogoLight { get; }
        protected abstract string BrandLogoCompact { get; }
        protected abstract string BrandLogoCompactLight { get; }

        protected ResourceLoader ImageLoader { get; set; }

        private string[] brandLogoImages;
        protected virtual string[] BrandLogoImages => 
            brandLogoImages ?? (brandLogoImages = new[]
            {
                BrandLogo,
                BrandLogoLight
            });

        private string[] brandLogoCompactImages;
        protected virtual string[] BrandLogoCompactImages =>
            brandLogoCompactImages ?? (brandLogoCompactImages = new[]
            {
                BrandLogoCompact,
                BrandLogoCompactLight
            });

        public BaseImageProvider()
        {
            // The loader is given typeof(BaseImageProvider), not the runtime subclass type, so
            // every provider shares this lookup type.
            ImageLoader = new ResourceLoader(typeof(BaseImageProvider));
        }

        protected virtual string GetImageFilename(
            Image image, 
            ImageVariant variant)
        {
            string ret = null;
            // Index 0 is the normal logo and 1 the light one. Each table has only two entries.
            uint variantIndex = (uint)variant.Sanitize();
            if (image.IsVariantImage())
            {
                switch (image)
                {
                    case Image.BrandLogo:
                        ret = BrandLogoImages[variantIndex];
                        break;
                    case Image.BrandLogoCompact:
                        ret = BrandLogoCompactImages[variantIndex];
                        break;
                }
            }
            return ret;
        }

        protected virtual Stream GetImageDataStream(string imageFilename)
        {
            // A null ImageLoader gives a null stream here.
            return ImageLoader?.GetResourceStream(imageFilename);
        }

        public virtual IBitmap GetImage(Image image, ImageVariant variant)
        {
            try
            {
                IBitmap ret = null;
                string filename = GetImageFilename(image, variant);
                // A null filename or stream is not checked. Whatever the loader or BitmapLoader
                // throws is caught below and becomes null. GetResult blocks the calling thread
                // until decoding finishes.
                using (var stream = GetImageDataStream(filename))
                {
                    ret = Core.Images.BitmapLoader.Load(stream, null, null)
                        .ConfigureAwait(false)
                        .GetAwaiter()
                        .GetResult();
                }
                return ret;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

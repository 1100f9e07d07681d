/*
 * Gives app-wide access to themed images through one image provider resolved from the Splat
 * locator. Like the colour theme, the provider is cached on first successful read. The class also
 * exposes the bitmap loader the app uses. The static constructor replaces the default Splat loader
 * with an instance of the first concrete ICustomBitmapLoader found in the loaded assemblies.
 */
using System;
using System.Linq;
using Splat;

namespace CyleRa.Mobile.AppTheme.Core
{
    public class Images
    {
        private static IImageProvider imageProvider;

        /// <summary>
        /// The initializer runs before the static constructor, so a custom loader found there
        /// overrides this default; the setter can still replace it later.
        /// </summary>
        public static IBitmapLoader BitmapLoader { get; set; } = Splat.BitmapLoader.Current;

        static Images()
        {
            var customBitmapLoaderType = AssembliesUtil.GetObjectTypes(typeof(ICustomBitmapLoader))?.FirstOrDefault();
            if (customBitmapLoaderType != null)
            {
                BitmapLoader = (ICustomBitmapLoader)Activator.CreateInstance(customBitmapLoaderType);
            }
        }

        public static void RegisterImageProvider(Type imageProviderType)
        {
            if (imageProviderType == null)
            {
                throw new ArgumentNullException(nameof(imageProviderType));
            }

            if (!typeof(IImageProvider).IsAssignableFrom(imageProviderType))
            {
                throw new ArgumentException(
                    $"`{imageProviderType.Name}` does not implement `{nameof(IImageProvider)}`");
            }

            Locator.CurrentMutable.Register(
                () => (IImageProvider) Activator.CreateInstance(imageProviderType),
                typeof(IImageProvider));
        }

        public static IImageProvider ImageProvider => imageProvider ?? (imageProvider = Locator.Current.GetService<IImageProvider>());
        
        public static IBitmap FromImage(Image image, ImageVariant variant = ImageVariant.Default)
        {
            // Returns null when no provider is registered. That null is not cached, so later reads
            // retry the lookup.
            return ImageProvider?.GetImage(image, variant);
        }

        public static IBitmap BrandLogo => FromImage(Image.BrandLogo);
        public static IBitmap BrandLogoLight => FromImage(Image.BrandLogo, ImageVariant.LightContent);
        public static IBitmap BrandLogoCompact => FromImage(Image.BrandLogoCompact);
        public static IBitmap BrandLogoCompactLight => FromImage(Image.BrandLogoCompact, ImageVariant.LightContent);

        public class NoRegisteredImageProviderException : Exception
        {
        }
    }
}

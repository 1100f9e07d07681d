/*
 * Exposes Core theme images as Android Drawables, reading Core's Images table and converting with
 * Splat's ToNative on every access.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using CyleRa.Mobile.AppTheme.Core;
using Splat;

namespace CyleRa.Mobile.AppTheme.Droid
{
	public static class DroidDrawables 
	{
		public static Drawable FromImage(Image image, ImageVariant variant = ImageVariant.Default) 
		{
			// When the Core lookup yields no image, ?. returns null rather than throwing; the logo
			// properties below do the same.
			return Images.FromImage(image, variant)?.ToNative();
		}
		
		public static Drawable BrandLogo 
		{
			get { return Images.BrandLogo?.ToNative(); }
		}
		public static Drawable BrandLogoLight 
		{
			get { return Images.BrandLogoLight?.ToNative(); }
		}
		public static Drawable BrandLogoCompact 
		{
			get { return Images.BrandLogoCompact?.ToNative(); }
		}
		public static Drawable BrandLogoCompactLight 
		{
			get { return Images.BrandLogoCompactLight?.ToNative(); }
		}
	}
}

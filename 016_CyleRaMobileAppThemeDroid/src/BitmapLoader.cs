/*
 * Lets Core code load images on Android: blank bitmaps and named resources go through Splat's
 * current loader, while streams are decoded here with Android's BitmapFactory.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Mobile.AppTheme.Core;
using Splat;

using Bitmap = Android.Graphics.Bitmap;
using BitmapFactory = Android.Graphics.BitmapFactory;
using BitmapDrawable = Android.Graphics.Drawables.BitmapDrawable;
using Color = Android.Graphics.Color;
using Stream = System.IO.Stream;

namespace CyleRa.Mobile.AppTheme.Droid
{
	// This is a bandaid that allows the Core to load images
	public class BitmapLoader : ICustomBitmapLoader, IBitmapLoader
	{
		public IBitmap Create(float width, float height)
		{
			return Splat.BitmapLoader.Current.Create(width, height);
		}

		public Task<IBitmap> Load(Stream sourceStream, float? desiredWidth, float? desiredHeight)
		{
			var result = BitmapFactory.DecodeStream(sourceStream);
			// DecodeStream yields null for data it cannot decode; this is thrown at call time, not
			// as a faulted Task, because the method is not async.
			if (result == null) {
				throw new Exception("Failed to load image");
			}

			return Task.FromResult(result.FromNative());
		}

		public Task<IBitmap> LoadFromResource(string source, float? desiredWidth, float? desiredHeight)
		{
			return Splat.BitmapLoader.Current.LoadFromResource(source, desiredWidth, desiredHeight);
		}
	}
}

/*
 * Loads an image from a URL through Akavache's local-machine blob cache and reports the result to
 * a listener. Subclasses supply ToNative, which converts the cross-platform bitmap into their
 * native image type.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using Splat;
using CyleRa.Mobile.ImageService;

namespace CyleRa.Mobile.ImageServiceAkavache
{
	public abstract class AkavacheBitmapImageService<T> : IBitmapImageService
	{
		public virtual void LoadImage(string url, IBitmapImageListener listener, float? width = null, float? height = null,
			CancellationToken? cancellationToken = null, int imageCacheExpirationDays = 2)
		{
			// The call returns before loading finishes. The token can only stop the outer task
			// from starting; it does not cancel the cache lookup.
			var result = Task.Factory.StartNew(async () =>
			{
				var bitmapCache = await Task.Run(() => BlobCache.LocalMachine.LoadImageFromUrl(url, false, width, height));

				// Each bitmap the cache yields goes to OnImageAvailable after conversion; an error goes
				// to OnImageUnavailable instead.
				bitmapCache.Subscribe(bitmap =>
				{
					listener.OnImageAvailable(url, ToNative(bitmap));
				}, exception =>
				{
					listener.OnImageUnavailable(url, exception);
				});
			}, cancellationToken ?? default(CancellationToken));
		}

		protected abstract T ToNative(IBitmap bitmap);
	}
}

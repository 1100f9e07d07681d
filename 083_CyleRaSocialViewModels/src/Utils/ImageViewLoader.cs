/*
 * Coordinates asynchronous image loads for one view. LoadImage resets the client and raises
 * ImageNeeded with callbacks; a subscriber fetches the bitmap and calls back, and the client
 * converts and shows it. Each request renews a cancellation token, so results from an earlier
 * request are dropped once a newer one starts.
 */
using System;
using System.Threading;
using Splat;

namespace CyleRa.Social.ViewModels.Utils
{
	public interface IRemoteImageLoaderClient<T>
	{
		void OnResetImage();
		T ToNative(IBitmap im);

		void OnLoadDefaultImage();
		void OnImageLoaded(string filename, T img);
	}	
	
	public class ImageViewLoader<T>
	{
		public event EventHandler<ImageCellEventArgs> ImageNeeded;

		protected CancellationTokenSource cts;
		protected CancellationToken token;
		protected IRemoteImageLoaderClient<T> client;

		public ImageViewLoader(IRemoteImageLoaderClient<T> client)
		{
			this.client = client;
		}

		/// <summary>
		/// Returns true only when a non-blank name started a request. A blank or null name shows
		/// the default image and returns false without cancelling the request in flight.
		/// </summary>
		public virtual bool LoadImage(string fileName)
		{
			fileName = fileName?.Trim();
			
			if (string.IsNullOrWhiteSpace(fileName))
			{
				client.OnLoadDefaultImage();
			}
			else
			{
				InvokeImageEvent(fileName);
				return true;
			}

			return false;
		}

		protected virtual void InvokeImageEvent(string fileName)
		{
			client.OnResetImage();
			RenewToken();
			// Copying the token lets each callback check its own request. Reading the field later
			// would see the newest token instead.
			var requestToken = token;
			var args = new ImageCellEventArgs(fileName, requestToken, im => OnImageRecived(fileName, im, requestToken), ex => OnImageError(ex, requestToken));
			// With no subscriber nothing loads, and the client stays in its reset state.
			ImageNeeded?.Invoke(this, args);
		}

		protected virtual void OnImageError(Exception ex, CancellationToken oldToken)
		{
			if (!oldToken.IsCancellationRequested)
				client.OnLoadDefaultImage();
		}
		
		protected virtual void OnImageRecived(string filename, IBitmap im, CancellationToken oldToken)
		{
			try
			{
				if (oldToken.IsCancellationRequested)
					return;
				if (im == null)
				{
					// A superseded request is ignored above, like in OnImageError, so a stale
					// success cannot reset the current image.
					client.OnLoadDefaultImage();
				}
				else
				{
					var native = client.ToNative(im);
					client.OnImageLoaded(filename, native);
				}
			}
			catch(Exception ex)
			{
				// Exceptions from ToNative or OnImageLoaded fall back to the default image, unless
				// a newer request has already started.
				OnImageError(ex, oldToken);
			}
		}

		protected virtual void RenewToken()
		{
			cts?.Cancel();
			cts = new CancellationTokenSource();
			token = cts.Token;
		}
	}
	
	public class ImageCellEventArgs
	{
		public string FileName { get; protected set; }
		public CancellationToken CancellationToken { get; protected set; }
		public Action<IBitmap> OnCompleted { get; protected set;}
		public Action<Exception> OnError { get; protected set;}
		public ImageCellEventArgs(string fileName, CancellationToken cancellationToken, Action<IBitmap> onCompleted, Action<Exception> onError)
		{
			FileName = fileName;
			CancellationToken = cancellationToken;
			OnCompleted = onCompleted;
			OnError = onError;
		}		
	}
	
}
